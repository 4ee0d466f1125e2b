// Does the host's part: puts a liquid class into the stand-in database, creates both libraries
// and calls their jobs, handing arrays in as HxPars collections keyed 0..n-1.
using System;
using System.Text.Json;
using HXAUDITTRAILLib;
using HXPARAMSLib;
using HXSTARLIQUIDLib;
using Quasavel.Interop.HxCoreLiquid;
using JsonConverterCom = Quasavel.Garsavo.LiquidClassLibraryJsonConverter.LiquidClassLibraryCom;
using LiquidClassLibraryCom = LiquidClassLibrary.LiquidClassLibraryCom;

const string liquidClassName = "Water_DispenseJet";

// History entries are keyed 1 and 2; GetDesignHistory gives one array element per entry, in this
// order.
var history = new HxPars();
history.Add(HistoryEntry(1, "lab", "1", "0", "Created", new DateTime(2026, 11, 2, 9, 15, 0)), 1);
history.Add(HistoryEntry(2, "lab", "1", "1", "Flow rate raised", new DateTime(2026, 12, 1, 16, 40, 5)), 2);
var liquidClass = new HxPars();
liquidClass.Add(history, HxGruLiquidParsKeys.liqDesignHistory);
HxStarLiquidClassClass.LiquidClasses[liquidClassName] = liquidClass;

var liquidClassLibrary = new LiquidClassLibraryCom();
var designHistory = liquidClassLibrary.GetDesignHistory(liquidClassName);
Console.WriteLine("GetDesignHistory:");
Console.WriteLine($"  Actions:       {string.Join(" | ", designHistory.Actions)}");
Console.WriteLine($"  Authors:       {string.Join(" | ", designHistory.Authors)}");
Console.WriteLine($"  MajorVersions: {string.Join(" | ", designHistory.MajorVersions)}");
Console.WriteLine($"  MinorVersions: {string.Join(" | ", designHistory.MinorVersions)}");
Console.WriteLine($"  Descriptions:  {string.Join(" | ", designHistory.Descriptions)}");
Console.WriteLine($"  DateTimes:     {string.Join(" | ", designHistory.DateTimes)}");

// Volume 50 and step 1, then upper times, upper values, lower times and lower values. The test
// expects each time divided by 10 with the fraction dropped, paired with its value, so the upper
// band should be 0, 300, 12, 350, 25, 300.
var result = liquidClassLibrary.SetTadmToleranceBand(liquidClassName, 50, 1,
    Array(0, 125, 250), Array(300, 350, 300), Array(0, 125, 250), Array(-50, -100, -50));
var band = HxCoreLiquidClassClass.ToleranceBands[(liquidClassName, 50, (HxCoreTadmStep)1)];
Console.WriteLine($"SetTadmToleranceBand returned {result}; the core liquid class received:");
// The band is stored as an int[] of time, value pairs.
Console.WriteLine($"  upper band: {string.Join(", ", (int[])band.Item(HxGruLiquidParsKeys.tadmUpperToleranceBand))}");
Console.WriteLine($"  lower band: {string.Join(", ", (int[])band.Item(HxGruLiquidParsKeys.tadmLowerToleranceBand))}");
Console.WriteLine($"  band id:    {band.Item(HxGruLiquidParsKeys.tadmToleranceBandID)}");
Console.WriteLine($"  modified:   {band.Item(HxGruLiquidParsKeys.tadmModifiedDate)}");

// Stored values are whole device units: acceleration 1000000 is read as 1.0, and amplitude 2000 is
// read as 2.0.
const string storedDocument = """
    {
      "Version": 1,
      "general": { "Additional Liquid [ul]": 5, "Template": "jet", "Tipname": "300ul", "density [g/cm^3]": 1.0 },
      "meta": { "Datetime": "2026-12-01 16:40", "ambient_pressure [Pa]": 101325, "humidity [%]": 40.5, "temperature [deg]": 21.5 },
      "software_data": {
        "control": "whipip",
        "dispense_data": {
          "acceleration": [1000000, 2000000, 4000000],
          "amplitude": [2000, 4000, 8000],
          "deceleration": [3000000, 3000000, 3000000],
          "negative_amplitude": [100, 200, 400],
          "plateau_speed": [500, 600, 800],
          "plateau_time": [1500, 2500, 4500],
          "volume": [10, 20, 40]
        },
        "hydrostatic_data": { "pressure": [100, 200, 400], "volume": [10, 20, 40] }
      }
    }
    """;

var converter = new JsonConverterCom();
// Each call's JsonString feeds the next call. The first, third and last arrays are acceleration,
// amplitude and volume, as the tests bear out; amplitude 2.01 is stored as 2010.
var json = converter.SetWhiPipParameters(storedDocument, Array(1.5, 2.5, 4.5), Array(3, 3, 3),
    Array(2.01, 4.02, 8.04), Array(0.1, 0.2, 0.4), Array(0.5, 0.6, 0.8), Array(1.5, 2.5, 4.5), Array(10.0, 20.0, 40.0)).JsonString;
Console.WriteLine($"SetWhiPipParameters:\n{json}");
// Pressures, then volumes; only the hydrostatic data is replaced.
json = converter.SetWhiPipHydrostaticData(json, Array(110, 210, 410), Array(10.0, 20.0, 40.0)).JsonString;
Console.WriteLine($"SetWhiPipHydrostaticData:\n{json}");
json = converter.SetWhiPipDensity(json, 0.998).JsonString;
Console.WriteLine($"SetWhiPipDensity:\n{json}");
// Volume 30 is not stored yet, so its row is inserted between 20 and 40, leaving four rows.
json = converter.SetOneValueForWhiPipParameters(json, 3, 3, 6, 0.3, 0.7, 3.5, 30).JsonString;
Console.WriteLine($"SetOneValueForWhiPipParameters:\n{json}");

Console.WriteLine($"GetWhiPipParameters: {JsonSerializer.Serialize(converter.GetWhiPipParameters(json))}");
Console.WriteLine($"GetWhiPipHydrostaticData: {JsonSerializer.Serialize(converter.GetWhiPipHydrostaticData(json))}");
Console.WriteLine($"GetWhiPipDensity: {converter.GetWhiPipDensity(json).DensityValue}");
// 20 is a stored row. 15 lies halfway between 10 and 20, so amplitude comes out halfway between
// 2.01 and 4.02, at 3.015.
Console.WriteLine($"GetWhiPipParametersForVolume(20): {JsonSerializer.Serialize(converter.GetWhiPipParametersForVolume(json, 20))}");
Console.WriteLine($"GetWhiPipParametersForVolume(15): {JsonSerializer.Serialize(converter.GetWhiPipParametersForVolume(json, 15))}");
Console.WriteLine($"GetWhiPipHydrostaticDataForVolume(20): {JsonSerializer.Serialize(converter.GetWhiPipHydrostaticDataForVolume(json, 20))}");
// After the hydrostatic setter, 15 lies halfway between pressures 110 and 210, which gives 160.
Console.WriteLine($"GetWhiPipHydrostaticDataForVolume(15): {JsonSerializer.Serialize(converter.GetWhiPipHydrostaticDataForVolume(json, 15))}");

// An empty string starts a new document, which has no general section.
var newDocument = converter.SetWhiPipParameters("", Array(1.0), Array(3.0), Array(2.0), Array(0.1),
    Array(0.5), Array(1.5), Array(10.0)).JsonString;
Console.WriteLine($"SetWhiPipParameters on an empty string starts a new document:\n{newDocument}");

// Keys run 0..n-1 in argument order; the values are boxed as given, so ints stay ints and doubles
// stay doubles.
static HxPars Array(params object[] values)
{
    var pars = new HxPars();
    for (var i = 0; i < values.Length; i++)
        pars.Add(values[i], i);
    return pars;
}

static HxPars HistoryEntry(int action, string author, string majorVersion, string minorVersion, string description, DateTime date)
{
    var entry = new HxPars();
    entry.Add(action, HxAuditTrailKeys.keyAction);
    entry.Add(author, HxAuditTrailKeys.keyAuthor);
    entry.Add(majorVersion, HxAuditTrailKeys.keyMajorVersion);
    entry.Add(minorVersion, HxAuditTrailKeys.keyMinorVersion);
    entry.Add(description, HxAuditTrailKeys.keyDescription);
    // ToOADate gives a double that counts days from 30 December 1899, with the time of day as the
    // fraction: 9:15 adds 9.25/24, about 0.385.
    entry.Add(date.ToOADate(), HxAuditTrailKeys.keyDateTime);
    return entry;
}
