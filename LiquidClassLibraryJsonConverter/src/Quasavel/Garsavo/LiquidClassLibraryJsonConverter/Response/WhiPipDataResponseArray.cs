/*
 * Array form of the response: each dispense parameter and the hydrostatic pressures and volumes
 * are held as arrays, while density stays a single value.
 */
using System.Text.Json.Serialization;

namespace Quasavel.Garsavo.LiquidClassLibraryJsonConverter.Response
{
    public class WhiPipDataResponseArray
    {
        /// <summary>
        /// Only this property has a JSON name set, and every other member serializes under its
        /// property name.
        /// </summary>
        [JsonPropertyName("acceleration")]
        public double[] AccelerationValues { get; set; }
        public double[] DecelerationValues { get; set; }
        public double[] AmplitudeValues { get; set; }
        public double[] NegativeAmplitudeValues { get; set; }
        public double[] PlateauSpeedValues { get; set; }
        public double[] PlateauTimeValues { get; set; }
        public double[] Volumes { get; set; }
        /// <summary>
        /// Pressures stay int, like the pressure list in the source data, while the other arrays
        /// are double.
        /// </summary>
        public int[] HydrostaticDataPressureValues { get; set; }
        public double[] HydrostaticDataVolumeValues { get; set; }
        public double DensityValue { get; set; }

        public WhiPipDataResponseArray() { }
    }
}
