/*
 * Carries the single values returned for one volume: the dispense parameters, one hydrostatic
 * pressure and volume pair, and the density. Every value is a double except the pressure.
 */
using System.Text.Json.Serialization;

namespace Quasavel.Garsavo.LiquidClassLibraryJsonConverter.Response
{
    public class WhiPipDataResponse
    {
        /// <summary>
        /// Only this property has a JSON name, so when serialized it appears as acceleration while
        /// the others keep their property names.
        /// </summary>
        [JsonPropertyName("acceleration")]
        public double AccelerationValue { get; set; }
        public double DecelerationValue { get; set; }
        public double AmplitudeValue { get; set; }
        public double NegativeAmplitudeValue { get; set; }
        public double PlateauSpeedValue { get; set; }
        public double PlateauTimeValue { get; set; }
        public double Volume { get; set; }
        public int HydrostaticDataPressureValue { get; set; }
        public double HydrostaticDataVolumeValue { get; set; }
        public double DensityValue { get; set; }

        public WhiPipDataResponse() { }
    }
}
