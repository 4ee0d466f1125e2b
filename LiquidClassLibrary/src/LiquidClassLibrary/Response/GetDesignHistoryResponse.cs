/*
 * Immutable result of GetDesignHistory: six parallel arrays in which index k of each array
 * describes the same design-history entry.
 */
namespace LiquidClassLibrary.Response
{
    public class GetDesignHistoryResponse
    {
        /// <summary>
        /// Keeps the given array references as passed, without copying them or checking that their
        /// lengths match.
        /// </summary>
        public GetDesignHistoryResponse(
        int[] actions,
        string[] authors,
        string[] majorVersions,
        string[] minorVersions,
        string[] descriptions,
        string[] dateTimes)
        {
            Actions = actions;
            Authors = authors;
            MajorVersions = majorVersions;
            MinorVersions = minorVersions;
            Descriptions = descriptions;
            DateTimes = dateTimes;
        }

        public int[] Actions { get; }
        public string[] Authors { get; }
        public string[] MajorVersions { get; }
        public string[] MinorVersions { get; }
        public string[] Descriptions { get; }
        public string[] DateTimes { get; }
    }
}
