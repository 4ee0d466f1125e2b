/*
 * Holds one row of dispense settings: a volume plus six integer drive parameters, all set through
 * the constructor and still writable afterwards through the public setters.
 */
namespace LiquidClassLibraryJsonConverter
{
    public class DispenseDataValues
    {
        /// <summary>
        /// Each argument is copied, in order, to its matching property with no checks, so zero,
        /// negative or out-of-range numbers are stored as given.
        /// </summary>
        public DispenseDataValues(double volume, int amplitude, int negativeAmplitude, int plateauTime, int plateauSpeed, int acceleration, int deceleration)
        {
            Volume = volume;
            Amplitude = amplitude;
            NegativeAmplitude = negativeAmplitude;
            PlateauTime = plateauTime;
            PlateauSpeed = plateauSpeed;
            Acceleration = acceleration;
            Deceleration = deceleration;
        }

        public double Volume { get; set; }
        public int Amplitude { get; set; }
        public int NegativeAmplitude { get; set; }
        public int PlateauTime { get; set; }
        public int PlateauSpeed { get; set; }
        public int Acceleration { get; set; }
        public int Deceleration { get; set; }
    }
}
