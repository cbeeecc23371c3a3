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
    private readonly ResourceAccessor _accessor = new ResourceAccessor();
    private readonly HardwareResource _chassis;

    public JobTests()
    {
      this._chassis = new HardwareResource(this._accessor);
    }

    [Fact]
    public void J2_FilterPicksTheChassisWithTheNumber()
    {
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
      this._accessor[184635392] = 2;
      this._accessor[184643584] = 1;
      this._chassis.SetPxiExternalClockOutputSource(PxiExternalClockOutputSources.InternalOscillator);

      Assert.Equal(PxiClock10Sources.ExternalTimingModule, this._chassis.GetPxiClock10Source());
      Assert.Equal(PxiInternalOscillators.OCXO, this._chassis.GetPxiInternalOscillator());
      Assert.Equal(PxiExternalClockOutputSources.InternalOscillator, this._chassis.GetPxiExternalClockOutputSource());
    }

    [Fact]
    public void J9_PowerSupplyBays()
    {
      this._accessor[186777600] = 2;
      for (int i = 0; i < 2; ++i)
      {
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
