/*
 * Describes the software_data section of the JSON as a tree. SoftwareData holds a control string
 * and three subsections: dispense data with one list per drive parameter plus volumes, hydrostatic
 * data pairing pressures with volumes, and liquid handling with a blowout volume and a correction
 * curve. Each list binds to one JSON array by its snake_case key. Nothing in these classes ties
 * the lists together, so equal lengths are not enforced.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace LiquidClassLibraryJsonConverter.Response
{
    public class SoftwareData
    {
        [JsonPropertyName("control")]
        public string Control { get; set; }
        [JsonPropertyName("dispense_data")]
        public DispenseData DispenseData { get; set; }
        [JsonPropertyName("hydrostatic_data")]
        public HydrostaticData HydrostaticData { get; set; }
        [JsonPropertyName("liquid_handling")]
        public LiquidHandling LiquidHandling { get; set; }

        public SoftwareData() { }
    }

    /// <summary>
    /// A key missing from the JSON leaves its list null, because the constructor initializes
    /// nothing.
    /// </summary>
    public class DispenseData
    {
        [JsonPropertyName("acceleration")]
        public List<int> AccelerationValues { get; set; }
        [JsonPropertyName("amplitude")]
        public List<int> AmplitudeValues { get; set; }
        [JsonPropertyName("deceleration")]
        public List<int> DecelerationValues { get; set; }
        [JsonPropertyName("negative_amplitude")]
        public List<int> NegativeAmplitudeValues { get; set; }
        [JsonPropertyName("plateau_speed")]
        public List<int> PlateauSpeedValues { get; set; }
        [JsonPropertyName("plateau_time")]
        public List<int> PlateauTimeValues { get; set; }
        /// <summary>
        /// Only volumes are doubles here, so a fractional value in any of the other arrays fails to
        /// deserialize.
        /// </summary>
        [JsonPropertyName("volume")]
        public List<double> Volumes { get; set; }

        public DispenseData() { }
    }

    /// <summary>
    /// Pressures are read as ints and volumes as doubles, from two separate arrays.
    /// </summary>
    public class HydrostaticData
    {
        [JsonPropertyName("pressure")]
        public List<int> PressureValues { get; set; }
        [JsonPropertyName("volume")]
        public List<double> Volumes { get; set; }

        public HydrostaticData() { }
    }

    public class LiquidHandling
    {
        /// <summary>
        /// Unlike the snake_case keys around it, this key has a space and a unit, and it must match
        /// the JSON text exactly.
        /// </summary>
        [JsonPropertyName("Blowout volume [ul]")]
        public int BlowOutVolume { get; set; }
        [JsonPropertyName("correction_curve")]
        public CorrectionCurve CorrectionCurve { get; set; }

        public LiquidHandling() { }
    }

    /// <summary>
    /// Plunger volumes and target dispense fluid amounts are two independent double arrays.
    /// </summary>
    public class CorrectionCurve
    {
        [JsonPropertyName("plunger_volume")]
        public List<double> PlungerVolume { get; set; }
        [JsonPropertyName("target_dispense_fluid")]
        public List<double> TargetDispenseFluid { get; set; }

        public CorrectionCurve() { }
    }
}
