using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemConfiguration.Pxi
{
  /// <summary>
  /// Extension methods that read and write chassis settings through numeric property IDs on a
  /// HardwareResource or Filter. Each ID is registered once as a static field, so every accessor
  /// that names a field shares that registration. Get methods unbox the returned object to the
  /// property's declared type and then cast it to the public type.
  /// </summary>
  public static class PxiSystemConfigurationExtensions
  {
    /// <summary>
    /// The same ID, 184565760, is also registered as PxiChassisNumberFilterProperty. Keep the two
    /// in step so that searching by chassis number and reading it refer to the same attribute.
    /// </summary>
    private static readonly ResourceProperty PxiChassisNumberProperty = ResourceProperty.RegisterSimpleType(typeof (uint), 184565760);
    private static readonly ResourceProperty PxiClock10SourceProperty = ResourceProperty.RegisterSimpleType(typeof (int), 184635392);
    private static readonly ResourceProperty PxiExternalClockOutputSourceProperty = ResourceProperty.RegisterSimpleType(typeof (int), 184639488);
    private static readonly ResourceProperty PxiInternalOscillatorProperty = ResourceProperty.RegisterSimpleType(typeof (int), 184643584);
    private static readonly ResourceProperty PxiFanModeProperty = ResourceProperty.RegisterSimpleType(typeof (uint), 185597952);
    private static readonly ResourceProperty PxiFanUserRpmProperty = ResourceProperty.RegisterSimpleType(typeof (uint), 185602048);
    /// <summary>
    /// Registered as uint but read as PxiFanModes, which is a [Flags] enum. The value is a bit
    /// mask: for example, 1 | 4 = 5 means Auto and High are supported and SafeManual is not.
    /// </summary>
    private static readonly ResourceProperty PxiSupportedFanModesProperty = ResourceProperty.RegisterSimpleType(typeof (uint), 185606144);
    private static readonly ResourceProperty PxiFanManualRpmLowerBoundProperty = ResourceProperty.RegisterSimpleType(typeof (uint), 185634816);
    private static readonly ResourceProperty PxiFanManualRpmUpperBoundProperty = ResourceProperty.RegisterSimpleType(typeof (uint), 185638912);
    private static readonly ResourceProperty PxiCoolingProfileProperty = ResourceProperty.RegisterSimpleType(typeof (uint), 185610240);
    private static readonly ResourceProperty PxiCoolingProfileSourceProperty = ResourceProperty.RegisterSimpleType(typeof (int), 185663488);
    /// <summary>
    /// A bit mask of PxiCoolingProfiles. For example, 3 means Profile38W and Profile58W are both
    /// supported.
    /// </summary>
    private static readonly ResourceProperty PxiSupportedCoolingProfilesProperty = ResourceProperty.RegisterSimpleType(typeof (uint), 185614336);
    private static readonly ResourceProperty PxiEnableUserOverrideOfCoolingProfileProperty = ResourceProperty.RegisterSimpleType(typeof (bool), 185659392);
    private static readonly ResourceProperty PxiPowerSuppliesRedundantProperty = ResourceProperty.RegisterSimpleType(typeof (bool), 186798080);
    private static readonly ResourceProperty PxiInhibitModeProperty = ResourceProperty.RegisterSimpleType(typeof (uint), 186806272);
    /// <summary>
    /// A bit mask of PxiInhibitModes. For example, 3 means both Default and Manual are supported.
    /// </summary>
    private static readonly ResourceProperty PxiSupportedInhibitModesProperty = ResourceProperty.RegisterSimpleType(typeof (uint), 186810368);
    /// <summary>
    /// Write-only through this class: there is a setter and no getter. The value sent is one of the
    /// PxiCalExtActions codes.
    /// </summary>
    private static readonly ResourceProperty PxiCalExtActionProperty = ResourceProperty.RegisterSimpleType(typeof (uint), 186908672);
    private static readonly ResourceProperty PxiCalExtDacValueProperty = ResourceProperty.RegisterSimpleType(typeof (uint), 186925056);

    /// <summary>
    ///   Gets the chassis number of the PXI chassis that a PXI module is located in.
    /// </summary>
    /// <param name="rsrc">PXI chassis hardware resource.</param>
    public static int GetPxiChassisNumber(this HardwareResource rsrc) => (int)(uint)rsrc.GetPropertyValue(PxiChassisNumberProperty);

    /// <summary>
    ///   Sets the chassis number of the PXI chassis that a PXI module is located in.
    /// </summary>
    /// <param name="rsrc">PXI chassis hardware resource.</param>
    /// <param name="chassisNumber">Chassis number to set the hardware resource to.</param>
    public static void SetPxiChassisNumber(this HardwareResource rsrc, int chassisNumber) => rsrc.SetPropertyValue(PxiChassisNumberProperty, (uint)chassisNumber);

    /// <summary>
    ///   Indicates the source of the signal presented by the PXI_CLK10 or Reference Clock connector on the backplane of
    ///   the PXI chassis.
    ///   If there is a timing module installed in the chassis, this value represents a clock source connected to the
    ///   timing module's Reference Clock input connector.
    /// </summary>
    /// <param name="rsrc">PXI chassis hardware resource.</param>
    public static PxiClock10Sources GetPxiClock10Source(this HardwareResource rsrc) => (PxiClock10Sources)rsrc.GetPropertyValue(PxiClock10SourceProperty);

    /// <summary>
    ///   Gets the routing of which internal signal is driven onto the External Clock Output connector of the chassis.
    /// </summary>
    /// <param name="rsrc">PXI chassis hardware resource.</param>
    public static PxiExternalClockOutputSources GetPxiExternalClockOutputSource(this HardwareResource rsrc) => (PxiExternalClockOutputSources)rsrc.GetPropertyValue(PxiExternalClockOutputSourceProperty);

    /// <summary>
    ///   Sets which internal signal is driven onto the External Clock Output connector of the chassis.
    /// </summary>
    /// <param name="rsrc">PXI chassis hardware resource.</param>
    /// <param name="externalClockOutputSource">The internal signal to route to the External Clock Output connector on the chassis.</param>
    public static void SetPxiExternalClockOutputSource(this HardwareResource rsrc, PxiExternalClockOutputSources externalClockOutputSource) => rsrc.SetPropertyValue(PxiExternalClockOutputSourceProperty, externalClockOutputSource);

    /// <summary>
    ///   Returns what particular internal oscillator the chassis is using as the default.
    /// </summary>
    /// <param name="rsrc">PXI chassis hardware resource.</param>
    public static PxiInternalOscillators GetPxiInternalOscillator(this HardwareResource rsrc) => (PxiInternalOscillators)rsrc.GetPropertyValue(PxiInternalOscillatorProperty);

    /// <summary>
    ///   Gets or sets the fan control mode.
    /// </summary>
    public static PxiFanModes GetPxiFanMode(this HardwareResource rsrc) => (PxiFanModes)(uint)rsrc.GetPropertyValue(PxiFanModeProperty);

    /// <summary>
    ///   Gets or sets the fan control mode.
    /// </summary>
    public static void SetPxiFanMode(this HardwareResource rsrc, PxiFanModes fanMode) => rsrc.SetPropertyValue(PxiFanModeProperty, fanMode);

    /// <summary>
    ///   Gets the preferred fan rotation speed in RPMs setting for manual mode.
    /// </summary>
    public static int GetPxiFanUserRpm(this HardwareResource rsrc) => (int)(uint)rsrc.GetPropertyValue(PxiFanUserRpmProperty);

    /// <summary>
    ///   Sets the preferred fan rotation speed in RPMs setting for manual mode.
    ///   This value represents the user's preferred fan speed setting.
    ///   The actual fan speed could still differ from this value because:
    ///   - The value may need to be adjusted upward to be within the capabilities of the chassis (see FanManualRpmLowerBound and FanManualRpmUpperBound).
    ///   - For safety reasons, if any slots in the chassis have cooling requirements, the fan speed may need to be increased.
    /// </summary>
    public static void SetPxiFanUserRpm(this HardwareResource rsrc, int fanUserRpm) => rsrc.SetPropertyValue(PxiFanUserRpmProperty, fanUserRpm);

    /// <summary>
    ///   A bit mask of which fan modes are supported in the chassis.
    /// </summary>
    public static PxiFanModes GetPxiSupportedFanModes(this HardwareResource rsrc) => (PxiFanModes)(uint)rsrc.GetPropertyValue(PxiSupportedFanModesProperty);

    /// <summary>
    ///   Gets the lower bound of the fan speed in RPMs that the user can set in manual fan control mode.
    ///   Some chassis have a lower bound above 0 RPM to encure the chassis never gets too warm, even when fan speed is set to 0 RPMs.
    /// </summary>
    public static int GetPxiFanManualRpmLowerBound(this HardwareResource rsrc) => (int)(uint)rsrc.GetPropertyValue(PxiFanManualRpmLowerBoundProperty);

    /// <summary>
    ///   Gets the greater than or equal to maximum rated fan rotation speed for the chassis fans.
    /// </summary>
    public static int GetPxiFanManualRpmUpperBound(this HardwareResource rsrc) => (int)(uint)rsrc.GetPropertyValue(PxiFanManualRpmUpperBoundProperty);

    /// <summary>
    ///   Gets or sets the air cooling profile set in this chassis.
    /// </summary>
    public static PxiCoolingProfiles GetPxiCoolingProfile(this HardwareResource rsrc) => (PxiCoolingProfiles)(uint)rsrc.GetPropertyValue(PxiCoolingProfileProperty);

    /// <summary>
    ///   Gets or sets the air cooling profile set in this chassis.
    /// </summary>
    public static void SetPxiCoolingProfile(this HardwareResource rsrc, PxiCoolingProfiles coolingProfile) => rsrc.SetPropertyValue(PxiCoolingProfileProperty, coolingProfile);

    /// <summary>
    ///   Source of the requested cooling profile in effect for the chassis.
    /// </summary>
    public static PxiCoolingProfileSource GetPxiCoolingProfileSource(this HardwareResource rsrc) => (PxiCoolingProfileSource)rsrc.GetPropertyValue(PxiCoolingProfileSourceProperty);

    /// <summary>
    ///   Gets the air cooling profiles that are supported in this chassis.
    /// </summary>
    public static PxiCoolingProfiles GetPxiSupportedCoolingProfiles(this HardwareResource rsrc) => (PxiCoolingProfiles)(uint)rsrc.GetPropertyValue(PxiSupportedCoolingProfilesProperty);

    /// <summary>
    ///   Gets or sets whether or not the user cooling profile override is enabled and in use.
    /// </summary>
    public static bool GetPxiEnableUserOverrideOfCoolingProfile(this HardwareResource rsrc) => (bool)rsrc.GetPropertyValue(PxiEnableUserOverrideOfCoolingProfileProperty);

    /// <summary>
    ///   Gets or sets whether or not the user cooling profile override is enabled and in use.
    /// </summary>
    public static void SetPxiEnableUserOverrideOfCoolingProfile(this HardwareResource rsrc, bool isEnabled) => rsrc.SetPropertyValue(PxiEnableUserOverrideOfCoolingProfileProperty, isEnabled);

    /// <summary>
    ///   Gets whether or not power supply redundancy is on.
    ///   Power supplies installed in the chassis are configured by default so that if one power supply fails, another power
    ///   supply can take over for it on an as needed basis.
    /// </summary>
    public static bool GetArePxiPowerSuppliesRedundant(this HardwareResource rsrc) => (bool)rsrc.GetPropertyValue(PxiPowerSuppliesRedundantProperty);

    /// <summary>
    ///   Gets or sets the way the chassis synchronizes the sleep and wake transition across all slots.
    /// </summary>
    public static PxiInhibitModes GetPxiInhibitMode(this HardwareResource rsrc) => (PxiInhibitModes)(uint)rsrc.GetPropertyValue(PxiInhibitModeProperty);

    /// <summary>
    ///   Gets or sets the way the chassis synchronizes the sleep and wake transition across all slots.
    /// </summary>
    public static void SetPxiInhibitMode(this HardwareResource rsrc, PxiInhibitModes inhibitMode) => rsrc.SetPropertyValue(PxiInhibitModeProperty, inhibitMode);

    /// <summary>
    ///   Gets the Inhibit Mode settings are supported by the chassis.
    /// </summary>
    public static PxiInhibitModes GetPxiSupportedInhibitModes(this HardwareResource rsrc) => (PxiInhibitModes)(uint)rsrc.GetPropertyValue(PxiSupportedInhibitModesProperty);

    /// <summary>
    ///   Sets the action to take in regards to doing external calibration.
    ///   This method should be used in conjunction with the PXI Chassis Module's Routing Service and Clock Distribution Service.
    ///   See the PXI Platform Services documentation for details on external calibration procedure.
    /// </summary>
    public static void SetPxiCalExtAction(this HardwareResource rsrc, PxiCalExtActions calExtAction) => rsrc.SetPropertyValue(PxiCalExtActionProperty, calExtAction);

    /// <summary>
    ///   Returns back the DAC Value read back from the chassis.
    ///   This method should be used in conjunction with the PXI Chassis Module's Routing Service and Clock Distribution Service.
    ///   See the PXI Platform Services documentation for details on external calibration procedure.
    /// </summary>
    public static int GetPxiCalExtDacValue(this HardwareResource rsrc) => (int)(uint)rsrc.GetPropertyValue(PxiCalExtDacValueProperty);

    /// <summary>
    ///   Sets the DAC Value to be written to the chassis.
    ///   This method should be used in conjunction with the PXI Chassis Module's Routing Service and Clock Distribution Service.
    ///   See the PXI Platform Services documentation for details on external calibration procedure.
    /// </summary>
    public static void SetPxiCalExtDacValue(this HardwareResource rsrc, int dacValue) => rsrc.SetPropertyValue(PxiCalExtDacValueProperty, dacValue);

    /// <summary>
    /// Registered as uint while the public accessors take and return int. The values that fit here
    /// are the PxiChassisLEDBlinkPattern codes, which are single bits from 1 to 256.
    /// </summary>
    private static readonly ResourceProperty PxiChassisLedBlinkPatternProperty = ResourceProperty.RegisterSimpleType(typeof (uint), 184655872);

    /// <summary>
    ///   Gets the PXI Chassis LED Blink Pattern. Allows you to replace the default chassis blink pattern with a custom pattern.
    /// </summary>
    /// <param name="rsrc">PXI chassis hardware resource.</param>
    public static int GetPxiChassisLedBlinkPattern(this HardwareResource rsrc) => (int)(uint)rsrc.GetPropertyValue(PxiChassisLedBlinkPatternProperty);

    /// <summary>
    ///   Sets the PXI Chassis LED Blink Pattern. Allows you to replace the default chassis blink pattern with a custom pattern.
    /// </summary>
    /// <param name="rsrc">PXI chassis hardware resource.</param>
    /// <param name="blinkPattern">Pattern to set the LEDs to blink.</param>
    public static void SetPxiChassisLedBlinkPattern(this HardwareResource rsrc, int blinkPattern) => rsrc.SetPropertyValue(PxiChassisLedBlinkPatternProperty, blinkPattern);

    /// <summary>
    /// Read-only complex property: the setter delegate is null, so the bay list can only be
    /// obtained, never assigned. The getter builds the list object from the resource's accessor.
    /// </summary>
    private static readonly ResourceProperty PxiPowerSupplyBayListProperty = ResourceProperty.RegisterComplexType(CreatePxiPowerSupplyBayList, null);

    /// <summary>
    ///   Gets a list of power supply bays of a resource
    /// </summary>
    /// <param name="rsrc">Resource</param>
    /// <returns>A list of power supply bays</returns>
    public static PxiPowerSupplyBayList GetPxiPowerSupplyBays(this HardwareResource rsrc) => (PxiPowerSupplyBayList)rsrc.GetPropertyValue(PxiPowerSupplyBayListProperty);

    /// <summary>
    /// Wraps the accessor without reading anything. The bay count and every bay value are fetched
    /// later, each time they are accessed.
    /// </summary>
    private static object CreatePxiPowerSupplyBayList(ResourceAccessor rsrcAcc)
    {
      return new PxiPowerSupplyBayList(rsrcAcc);
    }

    /// <summary>
    /// Read-only complex property like the bay list: it has a getter delegate and a null setter.
    /// </summary>
    private static readonly ResourceProperty PxiHighDensityTriggerPortListProperty = ResourceProperty.RegisterComplexType(CreatePxiHighDensityTriggerPortList, null);

    /// <summary>
    ///   Gets a list of high density ports of a resource
    /// </summary>
    /// <param name="rsrc">Chassis resource</param>
    /// <returns>A list of high density ports</returns>
    public static PxiHighDensityTriggerPortList GetPxiHighDensityTriggerPorts(this HardwareResource rsrc) => (PxiHighDensityTriggerPortList)rsrc.GetPropertyValue(PxiHighDensityTriggerPortListProperty);

    /// <summary>
    /// Wraps the accessor without reading anything. The port count and every port value are fetched
    /// later, when they are accessed.
    /// </summary>
    private static object CreatePxiHighDensityTriggerPortList(ResourceAccessor rsrcAcc)
    {
      return new PxiHighDensityTriggerPortList(rsrcAcc);
    }

    /// <summary>
    /// Filters are registered through FilterProperty, separately from ResourceProperty. The ID
    /// matches PxiChassisNumberProperty, so a filter value selects chassis by the same number that
    /// GetPxiChassisNumber returns.
    /// </summary>
    private static readonly FilterProperty PxiChassisNumberFilterProperty = FilterProperty.Register(typeof (uint), 184565760);

    /// <summary>
    ///   Sets the PXI chassis number index for which you want to search.
    /// </summary>
    /// <param name="filt">Filter to set the chassis number on.</param>
    /// <param name="chassisNumber">Chassis number to search for.</param>
    public static void SetPxiChassisNumber(this Filter filt, int chassisNumber) => filt.SetProperty(PxiChassisNumberFilterProperty, (uint)chassisNumber);
  }

  /// <summary>
  /// A view of one power supply bay, addressed by its zero-based index. It stores no values itself:
  /// every property getter queries the accessor again, so two reads of the same property can return
  /// different readings.
  /// </summary>
  public class PxiPowerSupplyBay
  {
    private ResourceAccessor _accessor;
    private int _index;
    /// <summary>
    /// Per-bay attributes are addressed as base ID + index. For example, the state of bay 2 is read
    /// from 186789888 + 2 = 186789890. The base IDs here are 4096 apart (for example 186789888 -
    /// 186785792), so indices below 4096 never reach the next base ID.
    /// </summary>
    private const int NameAttr = 186781696;
    private const int StateAttr = 186789888;
    private const int MaxPowerAttr = 186793984;
    private const int PowerReadingAttr = 186822656;
    private const int IntakeTempAttr = 186802176;
    private const int PowerLineFrequencyAttr = 186785792;

    /// <summary>
    /// Internal so that bays are created only by PxiPowerSupplyBayList. That list checks the index
    /// against Count before calling this constructor; the constructor itself does no range check.
    /// </summary>
    internal PxiPowerSupplyBay(ResourceAccessor accessor, int index)
    {
      this._accessor = accessor;
      this._index = index;
    }

    /// <summary>
    ///   Name of the power supply bay.
    /// </summary>
    public string Name => this._accessor.GetStringProperty(NameAttr + this._index);

    /// <summary>
    ///   Returns the state of the power supply bay.
    /// </summary>
    public PxiPowerSupplyStates State => (PxiPowerSupplyStates)this._accessor.GetIntegerProperty(StateAttr + this._index);

    /// <summary>
    ///   Maximum power rating of the power supply, in watts.
    /// </summary>
    public int MaximumPower => this._accessor.GetIntegerProperty(MaxPowerAttr + this._index);

    /// <summary>
    ///   Power output of the power supply, in watts.
    /// </summary>
    public double PowerReading => this._accessor.GetDoubleProperty(PowerReadingAttr + this._index);

    /// <summary>
    ///   The temperature of the intake air, in degrees Celsius.
    /// </summary>
    public double IntakeTemperature => this._accessor.GetDoubleProperty(IntakeTempAttr + this._index);

    /// <summary>
    ///   AC line frequency to the power supply input, in Hertz.
    /// </summary>
    public int PowerLineFrequency => this._accessor.GetIntegerProperty(PowerLineFrequencyAttr + this._index);
  }

  /// <summary>
  /// A live, read-only list of power supply bays. Count and the items are read from the accessor on
  /// every access, not taken as a snapshot when the list is created.
  /// </summary>
  public class PxiPowerSupplyBayList : IReadOnlyList<PxiPowerSupplyBay>
  {
    private ResourceAccessor _accessor;
    /// <summary>
    /// Read as a plain attribute ID, with no index added: this is the number of bays.
    /// </summary>
    private const int psBayCountAttr = 186777600;

    internal PxiPowerSupplyBayList(ResourceAccessor accessor)
    {
      this._accessor = accessor;
    }

    /// <summary>
    /// Calls Count, and so queries the device, on every indexer access. Valid indices are 0 to
    /// Count - 1. When Count is 0, including when the count query failed, every index throws
    /// IndexOutOfRangeException.
    /// </summary>
    public PxiPowerSupplyBay this[int index]
    {
      get
      {
        if (index >= this.Count || index < 0)
          throw new IndexOutOfRangeException();
        return new PxiPowerSupplyBay(this._accessor, index);
      }
    }

    public int Count
    {
      get
      {
        // Stays 0 when the query throws SystemConfigurationException. A resource that cannot
        // report its bays therefore appears as an empty list instead of throwing. Exceptions of
        // any other type still propagate.
        int count = 0;
        try
        {
          count = this._accessor.GetIntegerProperty(psBayCountAttr);
        }
        catch (SystemConfigurationException)
        {
        }
        return count;
      }
    }

    /// <summary>
    /// The count is read once when enumeration starts. If the device later reports fewer bays, the
    /// indexer's own bounds check throws IndexOutOfRangeException partway through the loop.
    /// </summary>
    public IEnumerator<PxiPowerSupplyBay> GetEnumerator()
    {
      int count = this.Count;
      for (int i = 0; i < count; ++i)
        yield return this[i];
    }

    /// <summary>
    /// Same behavior as the generic enumerator: the count is taken once, and each item comes from
    /// the bounds-checked indexer.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator()
    {
      int count = this.Count;
      for (int i = 0; i < count; ++i)
        yield return this[i];
    }
  }

  /// <summary>
  /// A view of one high density trigger port, addressed by its zero-based index. Each property
  /// getter queries the accessor again.
  /// </summary>
  public class PxiHighDensityTriggerPort
  {
    private ResourceAccessor _accessor;
    private int _index;
    /// <summary>
    /// Addressed as base ID + index. For example, the state of port 3 is read from 200294400 + 3 =
    /// 200294403. The base IDs are 4096 apart, so indices below 4096 stay within their own
    /// attribute range.
    /// </summary>
    private const int NameAttr = 200290304;
    private const int StateAttr = 200294400;
    private const int RemoteDeviceAliasAttr = 200298496;

    /// <summary>
    /// Internal so that ports are created only through the list's bounds-checked indexer.
    /// </summary>
    internal PxiHighDensityTriggerPort(ResourceAccessor accessor, int index)
    {
      this._accessor = accessor;
      this._index = index;
    }

    /// <summary>
    ///   Name of the high density port.
    /// </summary>
    public string Name => this._accessor.GetStringProperty(NameAttr + this._index);

    /// <summary>
    ///   Returns the state of the high density port.
    /// </summary>
    public PxiHighDensityTriggerPortStates State => (PxiHighDensityTriggerPortStates)this._accessor.GetIntegerProperty(StateAttr + this._index);

    /// <summary>
    ///   Returns remote device alias of the high density port.
    /// </summary>
    public string RemoteDeviceAlias => this._accessor.GetStringProperty(RemoteDeviceAliasAttr + this._index);
  }

  /// <summary>
  /// A live, read-only list of high density trigger ports. It follows the same rules as
  /// PxiPowerSupplyBayList: Count and the items are re-read on every access.
  /// </summary>
  public class PxiHighDensityTriggerPortList : IReadOnlyList<PxiHighDensityTriggerPort>
  {
    private ResourceAccessor _accessor;
    /// <summary>
    /// Read as a plain attribute ID, with no index added: this is the number of ports.
    /// </summary>
    private const int PortCountAttr = 200286208;

    internal PxiHighDensityTriggerPortList(ResourceAccessor accessor)
    {
      this._accessor = accessor;
    }

    /// <summary>
    /// Re-reads Count for each access. Valid indices are 0 to Count - 1. A failed count query makes
    /// every index out of range.
    /// </summary>
    public PxiHighDensityTriggerPort this[int index]
    {
      get
      {
        if (index >= this.Count || index < 0)
          throw new IndexOutOfRangeException();
        return new PxiHighDensityTriggerPort(this._accessor, index);
      }
    }

    public int Count
    {
      get
      {
        // Stays 0 when SystemConfigurationException is thrown, so a resource without these ports
        // enumerates as empty. Exceptions of any other type still propagate.
        int count = 0;
        try
        {
          count = this._accessor.GetIntegerProperty(PortCountAttr);
        }
        catch (SystemConfigurationException)
        {
        }
        return count;
      }
    }

    /// <summary>
    /// The count is snapshotted at the start of enumeration. If the device later reports fewer
    /// ports, the indexer throws IndexOutOfRangeException partway through.
    /// </summary>
    public IEnumerator<PxiHighDensityTriggerPort> GetEnumerator()
    {
      int count = this.Count;
      for (int i = 0; i < count; ++i)
        yield return this[i];
    }

    /// <summary>
    /// Same behavior as the generic enumerator: the count is taken once, and each item comes from
    /// the bounds-checked indexer.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator()
    {
      int count = this.Count;
      for (int i = 0; i < count; ++i)
        yield return this[i];
    }
  }

  /// <summary>
  /// These numeric values are what SetPxiCalExtAction writes to the chassis, so they must not be
  /// renumbered.
  /// </summary>
  public enum PxiCalExtActions
  {
    /// <summary>
    /// 0 is the value written to cancel the external calibration action.
    /// </summary>
    Cancel = 0,
    OcxoStart = 1,
    Commit = 2,
  }

  /// <summary>
  ///   Sets what blink pattern the chassis light emitting diodes (LEDs) will follow.
  /// </summary>
  public enum PxiChassisLEDBlinkPattern
  {
    /// <summary>
    ///   Chassis is in control of light emitting diodes (LEDs) blink pattern. Setting LEDs to blink in this pattern is the default behavior of the chassis.
    /// </summary>
    Chassis_Controlled = 1,
    /// <summary>
    ///   Causes the LEDs on the front and back of the chassis to blink once every three seconds.
    ///   The blink will stay at that rate until you set the PXI_ChassisLedBlinkPattern property on the chassis back to the default pattern.
    /// </summary>
    One_Blink = 2,
    /// <summary>
    ///   Causes the LEDs on the front and back of the chassis to blink twice every three seconds, cycling every three times.
    ///   The blink will stay at that rate until you set the PXI_ChassisLedBlinkPattern property on the chassis back to the default pattern.
    /// </summary>
    Three_Blink_Blink_Blink = 4,
    /// <summary>
    ///   Causes the LEDs on the front and back of the chassis to blink twice every three seconds, cycling every two times, followed by one solid LED for the remainder of the time cycle.
    ///   The blink will stay at that rate until you set the PXI_ChassisLedBlinkPattern property on the chassis back to the default pattern.
    /// </summary>
    Three_Blink_Blink_Steady = 8,
    /// <summary>
    ///   Causes the LEDs on the front and back of the chassis to blink twice every three seconds as the first action in the time cycle, followed by two solid LEDs for the remainder of the time cycle.
    ///   The blink will stay at that rate until you set the PXI_ChassisLedBlinkPattern property on the chassis back to the default pattern.
    /// </summary>
    Three_Blink_Steady_Blink = 16,
    /// <summary>
    ///   Causes the LEDs on the front and back of the chassis to blink twice every three seconds as the first action in the time cycle, followed by three solid LEDs for the remainder of the time cycle.
    ///   The blink will stay at that rate until you set the PXI_ChassisLedBlinkPattern property on the chassis back to the default pattern.
    /// </summary>
    Three_Blink_Steady_Steady = 32,
    /// <summary>
    /// Each pattern is a single bit, 1 through 256, even though the enum is not marked [Flags]. The
    /// LED setter takes an int, so pass one of these values cast to int.
    /// </summary>
    Three_Steady_Blink_Blink = 64,
    /// <summary>
    ///   Causes the LEDs on the front and back of the chassis to blink solid every three seconds, cycling every two times, followed by one solid LED for the remainder of the time cycle.
    ///   The blink will stay at that rate until you set the PXI_ChassisLedBlinkPattern property on the chassis back to the default pattern.
    /// </summary>
    Three_Steady_Blink_Steady = 128,
    /// <summary>
    ///   Causes the LEDs on the front and back of the chassis to blink twice every three seconds.
    ///   The blink will stay at that rate until you set the PXI_ChassisLedBlinkPattern property on the chassis back to the default pattern.
    /// </summary>
    Three_Steady_Steady_Blink = 256,
  }

  /// <summary>
  ///   Defines values for the PXI_Clock10Source property.
  /// </summary>
  public enum PxiClock10Sources
  {
    /// <summary>
    ///   Clock10 source could not be determined.
    /// </summary>
    Unknown = -1,
    /// <summary>
    ///   Default operation - uses the PXI specified 10MHz. This is set by default.
    /// </summary>
    InternalOscillator = 0,
    /// <summary>
    ///   User specified 10MHz over the chassis' external PXI_CLK10 connector.
    /// </summary>
    ExternalBuiltInConnector = 1,
    /// <summary>
    ///   User specified 10MHz over the chassis' timing module.
    /// </summary>
    ExternalTimingModule = 2,
    /// <summary>
    ///   User specified 10MHz over the external PXI_CLK10 connector driven by devices such as 775x, 776x, or analog input digitizers that are simultaneously sampling and directly driving the 10MHz
    ///   on the PXI_CLK10 connector line. Bus architectures will vary, for more information please regard the hardware pinout for the device you are sourcing the PXI_CLK10 connector from.
    /// </summary>
    ExternalTrig10MHzPort0 = 3,
  }

  /// <summary>
  ///   This property indicates the source of the cooling profile in effect for a chassis.
  /// </summary>
  public enum PxiCoolingProfileSource
  {
    /// <summary>
    ///   Unknown
    /// </summary>
    Unknown = -1,
    /// <summary>
    ///   The profile in effect is the one selected by calling SetPxiCoolingProfile
    /// </summary>
    UserSpecified = 1,
    /// <summary>
    ///   The profile in effect is the one required by the combined modules installed in the chassis. The one selected
    ///   by calling SetPxiCoolingProfile can never be lower than this one.
    /// </summary>
    ModuleRequest = 2,
    /// <summary>
    ///   The profile in effect is the one selected by calling SetPxiCoolingProfile, even though its smaller than the one
    ///   required by the combined modules installed in the chassis. The ModuleRequest value is ignored and the User
    ///   specified value is used.
    /// </summary>
    UserOverrideOfModuleRequest = 3,
  }

  /// <summary>
  ///   Set of supported values for the air cooling profile used on this chassis.
  /// </summary>
  [Flags]
  public enum PxiCoolingProfiles
  {
    /// <summary>
    ///   Provides air-cooling capacity to dissipate a maximum 38 watts per slot.
    /// </summary>
    Profile38W = 1,
    /// <summary>
    ///   Provides air-cooling capacity to dissipate a maximum of 58 watts per slot.
    /// </summary>
    Profile58W = 2,
    /// <summary>
    ///   Reserved for future use; does not currently apply to any chassis.
    /// </summary>
    Profile82W = 4,
  }

  /// <summary>
  ///   Defines constants for values for the PXI_ExternalClockOutputSource property.
  /// </summary>
  public enum PxiExternalClockOutputSources
  {
    /// <summary>
    ///   Unknown external clock source
    /// </summary>
    Unknown = -1,
    /// <summary>
    ///   External clock source is the PXI_CLK10 signal
    /// </summary>
    PXI_CLK10 = 0,
    /// <summary>
    ///   External clock source is the local chassis oscillator (default).
    /// </summary>
    InternalOscillator = 1,
  }

  /// <summary>
  ///   Defines constants for use with the following properties: PXI_FanMode, PXI_SupportedFanModes
  /// </summary>
  [Flags]
  public enum PxiFanModes
  {
    /// <summary>
    ///   Specifies that lighter workloads use less fan power, also called gentle cooling.
    /// </summary>
    Auto = 1,
    /// <summary>
    ///   Specifies that you use a user defined rotation speed for the chassis fans during heavy workloads or when a system is under extreme power dissipation.
    /// </summary>
    SafeManual = 2,
    /// <summary>
    ///   High fan mode is typically used when the system is going to be under extreme power dissipation and preventative cooling is desired.
    ///   High fan mode is equivalent to using SAFE_MANUAL fan mode and having x=FAN_MANUAL_RPM_UPPER_BOUND.(safe_manual, lower_bound, 0)
    /// </summary>
    High = 4,
  }

  /// <summary>
  /// Values are cast directly from the integer the device returns. A code not listed here still
  /// converts to this type without error, as an unnamed value.
  /// </summary>
  public enum PxiHighDensityTriggerPortStates
  {
    /// <summary>
    /// 0 is both the Disconnected state and the default value of the enum.
    /// </summary>
    Disconnected = 0,
    Connected = 1,
    ConnectedUnknown = 2,
    Loopback = 3,
  }

  /// <summary>
  ///   Defines values for the PXI_InhibitMode Property
  /// </summary>
  [Flags]
  public enum PxiInhibitModes
  {
    /// <summary>
    ///   default operation by firmware. Uses the firmware default.
    /// </summary>
    Default = 1,
    /// <summary>
    ///   allow software to manage the Sleep and Wake transition
    /// </summary>
    Manual = 2,
  }

  /// <summary>
  ///   Defines constants for values for the PXI_InternalOscillator property.
  /// </summary>
  public enum PxiInternalOscillators
  {
    /// <summary>
    ///   The oscillator type is not supported on the specified chassis.
    /// </summary>
    Unsupported = -1,
    /// <summary>
    ///   The oscillator is the voltage-controlled crystal oscillator (VCXO).
    /// </summary>
    VCXO = 0,
    /// <summary>
    ///   The oscillator is the oven controlled crystal oscillator (OCXO).
    /// </summary>
    OCXO = 1,
  }

  /// <summary>
  ///   Power supply bay state property
  /// </summary>
  public enum PxiPowerSupplyStates
  {
    /// <summary>
    /// 0 means no supply is installed in the bay. Faults start at 16 and alerts start at 48.
    /// </summary>
    NotPresent = 0,
    On = 1,
    Faulted = 2,
    /// <summary>
    /// For codes 16 to 21, the matching alert is the fault code + 32. For example,
    /// Fault_OutputVoltageOvervoltage12V is 16 and Alert_OutputVoltageOvervoltage12V is 48.
    /// </summary>
    Fault_OutputVoltageOvervoltage12V = 16,
    Fault_OutputVoltageUndervoltage12V = 17,
    Fault_OutputVoltageOvervoltage5VAux = 18,
    Fault_OutputVoltageUndervoltage5VAux = 19,
    Fault_OutputCurrentOvercurrent12V = 20,
    Fault_OutputCurrentOvercurrent5VAux = 21,
    /// <summary>
    /// From here on, fault and alert codes no longer differ by 32, because alert 54 has no fault
    /// counterpart. For example, Fault_InputVoltageOvervoltage is 22 while its alert is 55. Map
    /// fault and alert pairs by name, not by offset.
    /// </summary>
    Fault_InputVoltageOvervoltage = 22,
    Fault_InputVoltageUndervoltage = 23,
    Fault_LowerAmbientTemperature = 24,
    Fault_UpperAmbientTemperature = 25,
    Fault_LowerInternalTemperature = 26,
    Fault_UpperInternalTemperature = 27,
    Fault_Fan = 28,
    /// <summary>
    /// Alerts occupy 48 to 61, and faults occupy 16 to 28. To tell them apart, compare a code
    /// against these ranges rather than against a single threshold.
    /// </summary>
    Alert_OutputVoltageOvervoltage12V = 48,
    Alert_OutputVoltageUndervoltage12V = 49,
    Alert_OutputVoltageOvervoltage5VAux = 50,
    Alert_OutputVoltageUndervoltage5VAux = 51,
    Alert_OutputCurrentOvercurrent12V = 52,
    Alert_OutputCurrentOvercurrent5VAux = 53,
    /// <summary>
    /// This alert has no fault counterpart, which is why the later alert codes are shifted by one.
    /// </summary>
    Alert_OutputCurrentSharing12VAlert = 54,
    Alert_InputVoltageOvervoltage = 55,
    Alert_InputVoltageUndervoltage = 56,
    Alert_LowerAmbientTemperature = 57,
    Alert_UpperAmbientTemperature = 58,
    Alert_LowerInternalTemperature = 59,
    Alert_UpperInternalTemperature = 60,
    Alert_Fan = 61,
  }
}
