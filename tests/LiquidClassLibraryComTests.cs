using System;
using HXAUDITTRAILLib;
using HXPARAMSLib;
using HXSTARLIQUIDLib;
using Quasavel.Interop.HxCoreLiquid;
using Xunit;

namespace LiquidClassLibrary.Tests
{
    /// <summary>
    /// The two jobs of LiquidClassLibraryCom, run on the host's stand-ins.
    /// </summary>
    public class LiquidClassLibraryComTests
    {
        /// <summary>
        /// Keys run 0..n-1 in the order the values are given, as the library expects of an array
        /// argument.
        /// </summary>
        private static HxPars Pars(params object[] values)
        {
            var pars = new HxPars();
            for (var i = 0; i < values.Length; i++)
                pars.Add(values[i], i);
            return pars;
        }

        [Fact]
        public void SetTadmToleranceBandHandsTheScaledPairsInKeyOrderToTheCoreLiquidClass()
        {
            // Key 1 is added before key 0, so the expected band, which starts with 125's scaled
            // time, shows that the library reads keys in numeric order and not in the order they
            // were added.
            var upperTimes = new HxPars();
            upperTimes.Add(9, 1);
            upperTimes.Add(125, 0);

            // Arguments: name, volume 50, step 1, then upper times, upper values, lower times and
            // lower values.
            var result = new LiquidClassLibraryCom().SetTadmToleranceBand(
                "Band", 50, 1, upperTimes, Pars(300, 320, 340), Pars(0, 250), Pars(-40, -60));

            Assert.Equal(0, result);
            var band = HxCoreLiquidClassClass.ToleranceBands[("Band", 50, (HxCoreTadmStep)1)];
            // The band is time, value pairs, with each time divided by 10 and the fraction
            // dropped: 125 gives 12 and 9 gives 0. There are only two upper times, so the third
            // upper value, 340, is expected nowhere.
            Assert.Equal(new[] { 12, 300, 0, 320 }, (int[])band.Item(HxGruLiquidParsKeys.tadmUpperToleranceBand));
            // Lower times 0 and 250 become 0 and 25 by the same division.
            Assert.Equal(new[] { 0, -40, 25, -60 }, (int[])band.Item(HxGruLiquidParsKeys.tadmLowerToleranceBand));
            // Only the form of the band ID is fixed here, not its value.
            Assert.True(Guid.TryParse((string)band.Item(HxGruLiquidParsKeys.tadmToleranceBandID), out _));
        }

        [Fact]
        public void GetDesignHistoryReturnsOneIndexForEachEntry()
        {
            var history = new HxPars();
            history.Add(HistoryEntry(1, "anna", "1", "0", "Created", new DateTime(2026, 3, 4, 15, 6, 7)), 1);
            history.Add(HistoryEntry(2, "ben", "1", "1", "Flow raised", new DateTime(2026, 11, 30, 8, 0, 0)), 2);
            var liquidClass = new HxPars();
            liquidClass.Add(history, HxGruLiquidParsKeys.liqDesignHistory);
            HxStarLiquidClassClass.LiquidClasses["History"] = liquidClass;

            var response = new LiquidClassLibraryCom().GetDesignHistory("History");

            Assert.Equal(new[] { 1, 2 }, response.Actions);
            Assert.Equal(new[] { "anna", "ben" }, response.Authors);
            Assert.Equal(new[] { "1", "1" }, response.MajorVersions);
            Assert.Equal(new[] { "0", "1" }, response.MinorVersions);
            Assert.Equal(new[] { "Created", "Flow raised" }, response.Descriptions);
            // Each OA date comes back as day.month.year text with the hour unpadded, to the same
            // second.
            Assert.Equal(new[] { "04.03.2026 15:06:07", "30.11.2026 8:00:00" }, response.DateTimes);
        }

        [Fact]
        public void SetTadmToleranceBandRefusesAnArrayThatIsNotAnHxPars()
        {
            // A plain int[] in place of an HxPars collection is expected to end in
            // InvalidCastException.
            Assert.Throws<InvalidCastException>(() => new LiquidClassLibraryCom().SetTadmToleranceBand(
                "Refused", 50, 1, new[] { 125 }, Pars(300), Pars(0), Pars(-40)));
        }

        /// <summary>
        /// An entry holds one value per audit-trail key; the action is an int, both versions are
        /// strings, and the date is an OLE Automation double.
        /// </summary>
        private static HxPars HistoryEntry(int action, string author, string majorVersion, string minorVersion, string description, DateTime date)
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
    }
}
