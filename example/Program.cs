// Plays the host program: it makes two stand-in chassis, picks chassis 2 by its number, sets and
// reads back its clock output and fan mode, and lists its power supply bays through the library.
using System;
using System.Linq;
using NationalInstruments.SystemConfiguration;
using NationalInstruments.SystemConfiguration.Pxi;

ResourceAccessor[] accessors = { new ResourceAccessor(), new ResourceAccessor() };
HardwareResource[] chassis = accessors.Select(accessor => new HardwareResource(accessor)).ToArray();
chassis[0].SetPxiChassisNumber(1);
chassis[1].SetPxiChassisNumber(2);

// Chassis 2 reports two power supply bays, at the attribute IDs that the library reads.
ResourceAccessor bays = accessors[1];
bays[186777600] = 2;
for (int i = 0; i < 2; ++i)
{
  bays[186781696 + i] = "PS" + (i + 1);
  bays[186789888 + i] = i == 0 ? 1 : 0;
  bays[186793984 + i] = 715;
  bays[186822656 + i] = i == 0 ? 212.5 : 0.0;
  bays[186802176 + i] = 24.5 + i;
  bays[186785792 + i] = 50;
}

Filter filter = new Filter();
filter.SetPxiChassisNumber(2);
HardwareResource picked = chassis.Single(resource => filter.Matches(resource));
Console.WriteLine("Picked chassis number: " + picked.GetPxiChassisNumber());

picked.SetPxiExternalClockOutputSource(PxiExternalClockOutputSources.PXI_CLK10);
Console.WriteLine("External Clock Output source: " + picked.GetPxiExternalClockOutputSource());
picked.SetPxiFanMode(PxiFanModes.High);
Console.WriteLine("Fan mode: " + picked.GetPxiFanMode());

foreach (PxiPowerSupplyBay bay in picked.GetPxiPowerSupplyBays())
  Console.WriteLine($"{bay.Name}: {bay.State}, {bay.MaximumPower} W max, {bay.PowerReading} W, intake {bay.IntakeTemperature} C, {bay.PowerLineFrequency} Hz");
