/*
 * Exposes two operations on a named liquid class to COM clients: writing a TADM tolerance band and
 * reading the class's design history. SetTadmToleranceBand turns four HxPars inputs into integer
 * lists, scales the times, interleaves them with pressures and hands them to a core liquid-class
 * object. GetDesignHistory loads the class through a separately initialized handler and returns
 * its history entries as parallel arrays. Each call creates and releases its own handler, so calls
 * share no state.
 */
using HXPARAMSLib;
using Quasavel.Interop.HxCoreLiquid;
using Quasavel.Interop.HxReg;
using LiquidClassLibrary.Response;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace LiquidClassLibrary
{
    [ComVisible(true)]
    [Guid("CEC675AF-AEF8-4F54-9835-A9F5A4B5B3BC")]
    [ProgId("LiquidClassLibrary")]
    public class LiquidClassLibraryCom : ILiquidClassLibraryComInterface
    {
        /// <summary>
        /// Each band argument must be an HxPars holding integer values; the name, volume and step
        /// go to SetToleranceBand unchanged.
        /// </summary>
        public int SetTadmToleranceBand(string liquidClassName, double volume, int tadmAspOrDispStep, object upperBandTimeValues, object upperBandPressureValues, object lowerBandTimeValues, object lowerBandPressureValues)
        {
            var upperTimeValuesList = ConvertObjectToIntList(upperBandTimeValues);
            var upperPressureValuesList = ConvertObjectToIntList(upperBandPressureValues);
            var lowerTimeValuesList = ConvertObjectToIntList(lowerBandTimeValues);
            var lowerPressureValuesList = ConvertObjectToIntList(lowerBandPressureValues);

            // Times are scaled by 0.1 and truncated toward zero, so 125 becomes 12 and 9 becomes
            // 0; pressures stay unscaled.
            var modifiedUpperTimeValuesList = upperTimeValuesList.Select(l => (int)(l * 0.1)).ToList();
            var modifiedLowerTimeValuesList = lowerTimeValuesList.Select(l => (int)(l * 0.1)).ToList();

            // Zip pairs times with pressures by position and flattens them, so times [10, 20] with
            // pressures [100, 90] give [10, 100, 20, 90]; entries past the shorter list are
            // dropped.
            var upperDataValuePairs = modifiedUpperTimeValuesList.Zip(upperPressureValuesList, (lhs, rhs) => new[] { lhs, rhs }).SelectMany(l => l).ToArray();
            var lowerDataValuePairs = modifiedLowerTimeValuesList.Zip(lowerPressureValuesList, (lhs, rhs) => new[] { lhs, rhs }).SelectMany(l => l).ToArray();

            var liquidClassClass = new HxCoreLiquidClassClass();
            liquidClassClass.InitCoreLiquidClass("ML_STAR", false);

            // Parameter container for the tolerance band, created through its CoClass.
            var toleranceParams = new HxPars();

            // The four keys: upper data, lower data, an identifier and a timestamp.
            toleranceParams.Add(upperDataValuePairs, (int)HXSTARLIQUIDLib.HxGruLiquidParsKeys.tadmUpperToleranceBand);
            toleranceParams.Add(lowerDataValuePairs, (int)HXSTARLIQUIDLib.HxGruLiquidParsKeys.tadmLowerToleranceBand);
            // Every call stores a fresh GUID string as the band identifier, and the modification
            // time as the text of a local-time OLE Automation date.
            toleranceParams
                .Add($"{Guid.NewGuid()}", (int)HXSTARLIQUIDLib.HxGruLiquidParsKeys.tadmToleranceBandID);
            toleranceParams
                .Add($"{DateTime.Now.ToOADate()}", (int)HXSTARLIQUIDLib.HxGruLiquidParsKeys.tadmModifiedDate);

            try
            {
                // The int is cast to HxCoreTadmStep without any range check.
                liquidClassClass.SetToleranceBand(liquidClassName, volume, (HxCoreTadmStep)tadmAspOrDispStep, toleranceParams);
            }
            finally
            {
                // Releases the liquid-class COM object right away, also when SetToleranceBand
                // throws, instead of waiting for garbage collection; the parameter object is not
                // released here.
                if (Marshal.IsComObject(liquidClassClass))
                    Marshal.FinalReleaseComObject(liquidClassClass);
            }

            // Returns 0 whenever SetToleranceBand returns normally; failures reach the caller as
            // exceptions, not as a code.
            return 0;
        }

        public GetDesignHistoryResponse GetDesignHistory(string liquidClassName)
        {
            // The handler is initialized with this configuration file before GetLiquidClass fills
            // dataObject.
            var iniFilePath = new HxRegistryClass().InstClassCfgFile("ML_STAR");

            var classHandler = new HXSTARLIQUIDLib.HxStarLiquidClass();

            classHandler.InitStarLiquidClass(iniFilePath, false);

            var dataObject = new HxPars();
            classHandler.GetLiquidClass(liquidClassName, dataObject, false);

            // The history is a nested HxPars under liqDesignHistory, holding one nested HxPars per
            // entry.
            HxPars designHistory = (HxPars)dataObject.Item(HXSTARLIQUIDLib.HxGruLiquidParsKeys.liqDesignHistory);
            // dynamic defers the Length lookup to run time; that value sizes all six arrays.
            dynamic historyKeys = designHistory.GetKeys();

            var actions = new int[historyKeys.Length];
            var authors = new string[historyKeys.Length];
            var majorVersions = new string[historyKeys.Length];
            var minorVersions = new string[historyKeys.Length];
            var descriptions = new string[historyKeys.Length];
            var dates = new string[historyKeys.Length];

            // Entries are read with Item(i) for i from 1 to the key count and stored at i - 1, so
            // an empty history yields six empty arrays.
            for (var i = 1; i <= historyKeys.Length; i++)
            {
                var currentHistoryItem = (HxPars)designHistory.Item(i);

                currentHistoryItem.LookupItem(HXAUDITTRAILLib.HxAuditTrailKeys.keyAction, out var action);
                currentHistoryItem.LookupItem(HXAUDITTRAILLib.HxAuditTrailKeys.keyAuthor, out var author);
                currentHistoryItem.LookupItem(HXAUDITTRAILLib.HxAuditTrailKeys.keyMajorVersion, out var majorVersion);
                currentHistoryItem.LookupItem(HXAUDITTRAILLib.HxAuditTrailKeys.keyMinorVersion, out var minorVersion);
                currentHistoryItem.LookupItem(HXAUDITTRAILLib.HxAuditTrailKeys.keyDescription, out var description);
                currentHistoryItem.LookupItem(HXAUDITTRAILLib.HxAuditTrailKeys.keyDateTime, out var dateTime);

                // The casts require an int, strings and a double; a value of another type throws
                // InvalidCastException.
                actions[i - 1] = (int)action;
                authors[i - 1] = (string)author;
                majorVersions[i - 1] = (string)majorVersion;
                minorVersions[i - 1] = (string)minorVersion;
                descriptions[i - 1] = (string)description;
                // The OLE Automation date becomes local text in day.month.year form with an
                // unpadded 24-hour hour, such as 7:05:09 for the time part.
                dates[i - 1] = DateTime.FromOADate((double)dateTime).ToString("dd.MM.yyyy H:mm:ss");
            }

            // Releases the liquid-class handler as SetTadmToleranceBand does; the parameter
            // objects are not released here.
            if (Marshal.IsComObject(classHandler))
                Marshal.FinalReleaseComObject(classHandler);

            // Index k of every array describes the same history entry.
            return new GetDesignHistoryResponse(actions, authors, majorVersions, minorVersions, descriptions, dates);
        }

        /// <summary>
        /// Returns the values of an HxPars in ascending numeric key order, so keys 3, 1, 2 give the
        /// values stored under 1, 2, 3; each key must convert to int and each value must be a boxed
        /// int.
        /// </summary>
        private List<int> ConvertObjectToIntList(object objToConvert)
        {
            var hxParsObjectToConvert = (HxPars) objToConvert;
            var keys = ((object[])hxParsObjectToConvert.GetKeys()).Select(x => Convert.ToInt32(x)).OrderBy(x => x);
            var convertedItems = new List<int>();

            foreach (var key in keys)
            {
                int value = (int)hxParsObjectToConvert.Item(key);
                convertedItems.Add(value);
            }

            return convertedItems;
        }
    }
}
