/*
 * Each test drives the PXI extension methods on a HardwareResource wrapped around an in-memory
 * ResourceAccessor. It then checks the values read back through the same methods or straight from
 * the accessor. Attributes that a test only reads are seeded raw at their numeric IDs, while
 * settable ones go through the library's setters. xUnit builds a new instance for each test, so
 * every test starts from an empty accessor.
 */
using System.Linq;
using NationalInstruments.SystemConfiguration;
using NationalInstruments.SystemConfiguration.Pxi;
using Xunit;

namespace NationalInstruments.SystemConfiguration.Pxi.Tests
{
  /// <summary>
  /// One test a job of ../shared/JOBS.md, each through the library's extension methods on a
  /// stand-in chassis.
  /// </summary>
  public class JobTests
  {
    /// <summary>
    /// The same accessor backs _chassis, so raw writes to it are what the library's getters read.
    /// </summary>
    private readonly ResourceAccessor _accessor = new ResourceAccessor();
    private readonly HardwareResource _chassis;

    public JobTests()
    {
      this._chassis = new HardwareResource(this._accessor);
    }

    [Fact]
    public void J1_ChassisNumber()
    {
      this._chassis.SetPxiChassisNumber(3);

      Assert.Equal(3, this._chassis.GetPxiChassisNumber());
    }

    [Fact]
    public void J2_FilterPicksTheChassisWithTheNumber()
    {
      // The third resource is _chassis with no chassis number set, so Filter.Matches catches the
      // SystemConfigurationException from the missing attribute and returns false. Only chassis[1]
      // (7) survives, not chassis[0] (3).
      HardwareResource[] chassis = { new HardwareResource(new ResourceAccessor()), new HardwareResource(new ResourceAccessor()), this._chassis };
      chassis[0].SetPxiChassisNumber(3);
      chassis[1].SetPxiChassisNumber(7);
      Filter filter = new Filter();
      filter.SetPxiChassisNumber(7);

      Assert.Equal(new[] { chassis[1] }, chassis.Where(filter.Matches));
    }

    [Fact]
    public void J3_ClockRouting()
    {
      // Clock 10 source and internal oscillator are only read here, so their raw values are seeded
      // and the asserts check how the library turns them into enum members.
      this._accessor[184635392] = 2;
      this._accessor[184643584] = 1;
      this._chassis.SetPxiExternalClockOutputSource(PxiExternalClockOutputSources.InternalOscillator);

      Assert.Equal(PxiClock10Sources.ExternalTimingModule, this._chassis.GetPxiClock10Source());
      Assert.Equal(PxiInternalOscillators.OCXO, this._chassis.GetPxiInternalOscillator());
      Assert.Equal(PxiExternalClockOutputSources.InternalOscillator, this._chassis.GetPxiExternalClockOutputSource());
    }

    [Fact]
    public void J4_FanControl()
    {
      // Supported modes and the two RPM bounds are seeded raw and only read, while mode and user
      // RPM are written through the setters and read back.
      this._accessor[185606144] = 5;
      this._accessor[185634816] = 1000;
      this._accessor[185638912] = 4000;
      this._chassis.SetPxiFanMode(PxiFanModes.SafeManual);
      this._chassis.SetPxiFanUserRpm(1500);

      Assert.Equal(PxiFanModes.SafeManual, this._chassis.GetPxiFanMode());
      Assert.Equal(1500, this._chassis.GetPxiFanUserRpm());
      Assert.Equal(PxiFanModes.Auto | PxiFanModes.High, this._chassis.GetPxiSupportedFanModes());
      Assert.Equal(1000, this._chassis.GetPxiFanManualRpmLowerBound());
      Assert.Equal(4000, this._chassis.GetPxiFanManualRpmUpperBound());
    }

    [Fact]
    public void J5_CoolingProfile()
    {
      // Both seeded attributes are only read, and the asserts expect them back as the profile
      // source and the supported-profile flags.
      this._accessor[185663488] = 3;
      this._accessor[185614336] = 3;
      this._chassis.SetPxiCoolingProfile(PxiCoolingProfiles.Profile58W);
      this._chassis.SetPxiEnableUserOverrideOfCoolingProfile(true);

      Assert.Equal(PxiCoolingProfiles.Profile58W, this._chassis.GetPxiCoolingProfile());
      Assert.True(this._chassis.GetPxiEnableUserOverrideOfCoolingProfile());
      Assert.Equal(PxiCoolingProfileSource.UserOverrideOfModuleRequest, this._chassis.GetPxiCoolingProfileSource());
      Assert.Equal(PxiCoolingProfiles.Profile38W | PxiCoolingProfiles.Profile58W, this._chassis.GetPxiSupportedCoolingProfiles());
    }

    [Fact]
    public void J6_PowerRedundancyAndInhibitMode()
    {
      // The redundancy attribute is seeded as a bool and the supported inhibit modes as a raw
      // integer; only the inhibit mode is set through the library.
      this._accessor[186798080] = true;
      this._accessor[186810368] = 3;
      this._chassis.SetPxiInhibitMode(PxiInhibitModes.Manual);

      Assert.True(this._chassis.GetArePxiPowerSuppliesRedundant());
      Assert.Equal(PxiInhibitModes.Manual, this._chassis.GetPxiInhibitMode());
      Assert.Equal(PxiInhibitModes.Default | PxiInhibitModes.Manual, this._chassis.GetPxiSupportedInhibitModes());
    }

    [Fact]
    public void J7_ExternalCalibration()
    {
      this._chassis.SetPxiCalExtAction(PxiCalExtActions.OcxoStart);
      this._chassis.SetPxiCalExtDacValue(2048);

      // Assert.Equal compares boxed values here, so it passes only when the action was stored as
      // uint 1, not as int 1.
      Assert.Equal(1u, this._accessor[186908672]);
      Assert.Equal(2048, this._chassis.GetPxiCalExtDacValue());
    }

    [Fact]
    public void J8_LedBlinkPattern()
    {
      // The setter takes an int, so the enum member is cast, and the getter is expected to return
      // the plain int.
      this._chassis.SetPxiChassisLedBlinkPattern((int)PxiChassisLEDBlinkPattern.Three_Blink_Steady_Blink);

      Assert.Equal(16, this._chassis.GetPxiChassisLedBlinkPattern());
    }

    [Fact]
    public void J9_PowerSupplyBays()
    {
      this._accessor[186777600] = 2;
      for (int i = 0; i < 2; ++i)
      {
        // Item i reads each attribute at its base ID plus i; for bay 1, for example, 186793984 + 1
        // holds 700 + 1 = 701, the value the assert expects.
        this._accessor[186781696 + i] = "PS" + i;
        this._accessor[186789888 + i] = 16 + i;
        this._accessor[186793984 + i] = 700 + i;
        this._accessor[186822656 + i] = 100.5 + i;
        this._accessor[186802176 + i] = 30.25 + i;
        this._accessor[186785792 + i] = 50 + i;
      }

      PxiPowerSupplyBayList bays = this._chassis.GetPxiPowerSupplyBays();
      PxiPowerSupplyBay bay = bays[1];

      Assert.Equal(2, bays.Count);
      Assert.Equal(new[] { "PS0", "PS1" }, bays.Select(b => b.Name));
      Assert.Equal(PxiPowerSupplyStates.Fault_OutputVoltageUndervoltage12V, bay.State);
      Assert.Equal(701, bay.MaximumPower);
      Assert.Equal(101.5, bay.PowerReading);
      Assert.Equal(31.25, bay.IntakeTemperature);
      Assert.Equal(51, bay.PowerLineFrequency);
    }

    [Fact]
    public void J10_HighDensityTriggerPorts()
    {
      this._accessor[200286208] = 2;
      for (int i = 0; i < 2; ++i)
      {
        // Port 1 gets name HD1, raw state 2 + 1 = 3 and alias Remote1, each at its base ID plus 1.
        this._accessor[200290304 + i] = "HD" + i;
        this._accessor[200294400 + i] = 2 + i;
        this._accessor[200298496 + i] = "Remote" + i;
      }

      PxiHighDensityTriggerPortList ports = this._chassis.GetPxiHighDensityTriggerPorts();
      PxiHighDensityTriggerPort port = ports[1];

      Assert.Equal(2, ports.Count);
      Assert.Equal(new[] { "HD0", "HD1" }, ports.Select(p => p.Name));
      Assert.Equal(PxiHighDensityTriggerPortStates.Loopback, port.State);
      Assert.Equal("Remote1", port.RemoteDeviceAlias);
    }
  }
}
