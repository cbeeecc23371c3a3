/*
 * The theories run the same asserts on the power supply bay list and the high density trigger port
 * list, chosen by the attribute ID of each list's count. They check that a missing count gives an
 * empty list, that other count errors propagate, and that indexes are bounded. They also check
 * that count and item values are read from the accessor anew on each access.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SystemConfiguration;
using NationalInstruments.SystemConfiguration.Pxi;
using Xunit;

namespace NationalInstruments.SystemConfiguration.Pxi.Tests
{
  /// <summary>
  /// The rules that the power supply bay list and the high density trigger port list rest on, each
  /// checked on both lists: the theories take the attribute ID of the list's count.
  /// </summary>
  public class ListRuleTests
  {
    private const int BayCountAttr = 186777600;
    private const int PortCountAttr = 200286208;

    private readonly ResourceAccessor _accessor = new ResourceAccessor();

    /// <summary>
    /// A new chassis over the shared accessor, so the list sees attributes set both before and
    /// after this call.
    /// </summary>
    private IReadOnlyList<object> GetList(int countAttr)
    {
      HardwareResource chassis = new HardwareResource(this._accessor);
      if (countAttr == BayCountAttr)
        return chassis.GetPxiPowerSupplyBays();
      return chassis.GetPxiHighDensityTriggerPorts();
    }

    [Theory]
    [InlineData(BayCountAttr)]
    [InlineData(PortCountAttr)]
    public void ListWhoseCountTheResourceCannotReportIsEmpty(int countAttr)
    {
      // Nothing is seeded, so reading the count throws SystemConfigurationException, which the
      // list is expected to treat as a count of zero.
      IReadOnlyList<object> list = this.GetList(countAttr);

      Assert.Empty(list);
      Assert.Throws<IndexOutOfRangeException>(() => list[0]);
    }

    [Theory]
    [InlineData(BayCountAttr)]
    [InlineData(PortCountAttr)]
    public void CountErrorOtherThanSystemConfigurationExceptionPropagates(int countAttr)
    {
      // Converting "many" to an integer throws FormatException, and the lambda covers both
      // building the list and reading Count.
      this._accessor[countAttr] = "many";

      Assert.Throws<FormatException>(() => this.GetList(countAttr).Count);
    }

    [Theory]
    [InlineData(BayCountAttr, -1)]
    [InlineData(BayCountAttr, 2)]
    [InlineData(PortCountAttr, -1)]
    [InlineData(PortCountAttr, 2)]
    public void IndexOutsideZeroToCountMinusOneThrows(int countAttr, int index)
    {
      // With a count of 2 the valid indexes are 0 and 1, so -1 and 2 both throw.
      this._accessor[countAttr] = 2;

      Assert.Throws<IndexOutOfRangeException>(() => this.GetList(countAttr)[index]);
    }

    [Theory]
    [InlineData(BayCountAttr)]
    [InlineData(PortCountAttr)]
    public void CountAndItemsAreReadAgainOnEveryAccess(int countAttr)
    {
      this._accessor[countAttr] = 1;
      IReadOnlyList<object> list = this.GetList(countAttr);
      Assert.Single(list);

      this._accessor[countAttr] = 3;

      Assert.Equal(3, list.Count);
      // No item attributes are set, so fetching list[2] shows that taking an item reads nothing
      // until a value is asked for.
      Assert.NotNull(list[2]);
    }

    [Fact]
    public void ItemValuesAreReadFromBaseIdPlusIndexOnEveryAccess()
    {
      const int bayNameAttr = 186781696;
      const int portNameAttr = 200290304;
      this._accessor[BayCountAttr] = 3;
      this._accessor[PortCountAttr] = 3;
      this._accessor[bayNameAttr + 2] = "bay 2";
      this._accessor[portNameAttr + 2] = "port 2";
      HardwareResource chassis = new HardwareResource(this._accessor);
      PxiPowerSupplyBay bay = chassis.GetPxiPowerSupplyBays()[2];
      PxiHighDensityTriggerPort port = chassis.GetPxiHighDensityTriggerPorts()[2];
      Assert.Equal("bay 2", bay.Name);
      Assert.Equal("port 2", port.Name);

      // The bay and port fetched before the rename report the new names, so items keep no copy of
      // their values.
      this._accessor[bayNameAttr + 2] = "bay 2 renamed";
      this._accessor[portNameAttr + 2] = "port 2 renamed";

      Assert.Equal("bay 2 renamed", bay.Name);
      Assert.Equal("port 2 renamed", port.Name);
    }
  }
}
