/*
 * Root of the JSON document: a version number plus the general, meta and software_data sections,
 * each bound to its own class through its JSON key.
 */
using System;
using System.Text.Json.Serialization;

namespace LiquidClassLibraryJsonConverter.Response
{
    public class WhiPipData
    {
        /// <summary>
        /// Version is an int, so a non-integer version fails to deserialize.
        /// </summary>
        [JsonPropertyName("Version")]
        public int VersionNumber { get; set; }
        [JsonPropertyName("general")]
        public GeneralData GeneralData { get; set; }
        [JsonPropertyName("meta")]
        public Meta MetaData { get; set; }
        [JsonPropertyName("software_data")]
        public SoftwareData SoftwareData { get; set; }

        public WhiPipData() { }
    }
}
