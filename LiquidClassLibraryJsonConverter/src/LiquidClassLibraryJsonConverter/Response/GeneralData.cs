/*
 * Maps the general section of the JSON, where attribute names that carry spaces and units bind
 * keys such as the density entry to plain properties.
 */
using System.Text.Json.Serialization;

namespace LiquidClassLibraryJsonConverter.Response
{
    public class GeneralData
    {
        [JsonPropertyName("Additional Liquid [ul]")]
        public int AdditionalLiquid { get; set; }
        /// <summary>
        /// Template and Tipname have no attribute, so their JSON keys must match the property names
        /// exactly.
        /// </summary>
        public string Template { get; set; }
        public string Tipname { get; set; }
        [JsonPropertyName("density [g/cm^3]")]
        public double Density { get; set; }

        public GeneralData() { }
    }
}
