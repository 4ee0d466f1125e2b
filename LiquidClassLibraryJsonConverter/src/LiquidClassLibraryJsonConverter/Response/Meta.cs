/*
 * Maps the meta section of the JSON, where pressure, humidity and temperature bind through keys
 * that include their units, and Datetime is kept as a raw string.
 */
using System.Text.Json.Serialization;

namespace LiquidClassLibraryJsonConverter.Response
{
    public class Meta
    {
        public string Datetime { get; set; }
        /// <summary>
        /// Pressure is an int, so a fractional pressure in the JSON fails to deserialize.
        /// </summary>
        [JsonPropertyName("ambient_pressure [Pa]")]
        public int AmbientPressure { get; set; }
        [JsonPropertyName("humidity [%]")]
        public double Humidity { get; set; }
        [JsonPropertyName("temperature [deg]")]
        public double Temperature { get; set; }

        public Meta() { }
    }
}
