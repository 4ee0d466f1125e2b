// Does the host's part: puts a liquid class into the stand-in database, creates both libraries
// and calls their jobs, handing arrays in as HxPars collections keyed 0..n-1.
using System;
using HXAUDITTRAILLib;
using HXPARAMSLib;
using HXSTARLIQUIDLib;
using Quasavel.Interop.HxCoreLiquid;
using LiquidClassLibraryCom = LiquidClassLibrary.LiquidClassLibraryCom;

const string liquidClassName = "Water_DispenseJet";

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

var result = liquidClassLibrary.SetTadmToleranceBand(liquidClassName, 50, 1,
    Array(0, 125, 250), Array(300, 350, 300), Array(0, 125, 250), Array(-50, -100, -50));
var band = HxCoreLiquidClassClass.ToleranceBands[(liquidClassName, 50, (HxCoreTadmStep)1)];
Console.WriteLine($"SetTadmToleranceBand returned {result}; the core liquid class received:");
Console.WriteLine($"  upper band: {string.Join(", ", (int[])band.Item(HxGruLiquidParsKeys.tadmUpperToleranceBand))}");
Console.WriteLine($"  lower band: {string.Join(", ", (int[])band.Item(HxGruLiquidParsKeys.tadmLowerToleranceBand))}");
Console.WriteLine($"  band id:    {band.Item(HxGruLiquidParsKeys.tadmToleranceBandID)}");
Console.WriteLine($"  modified:   {band.Item(HxGruLiquidParsKeys.tadmModifiedDate)}");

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
    entry.Add(date.ToOADate(), HxAuditTrailKeys.keyDateTime);
    return entry;
}
