using Quasavel.Garsavo.LiquidClassLibraryJsonConverter.Response;
using LiquidClassLibraryJsonConverter.Response;
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Quasavel.Garsavo.LiquidClassLibraryJsonConverter
{
    /// <summary>
    /// This Interface provides methods to read values from a WhiPipData Json
    /// and to overwrite them, returning the serialized Json.
    /// </summary>
    [Guid("9FBAB583-1EE4-4549-AF78-07CE005023C6")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface ILiquidClassLibraryComInterface
    {

        #region getter functions

        /// <summary>
        /// "WhiPipParameters" refers to electric system parameters for pipetting
        /// like acceleration and amplitude.
        /// </summary>
        WhiPipDataResponseArray GetWhiPipParameters(string whiPipJsonData);

        /// <summary>
        /// "WhiPipHydrostaticData" refers to pressure volume data.
        /// </summary>
        WhiPipDataResponseArray GetWhiPipHydrostaticData(string whiPipJsonData);

        /// <summary>
        /// "WhiPipDensity" refers to the density value of the fluid.
        /// </summary>
        WhiPipDataResponseArray GetWhiPipDensity(string whiPipJsonData);

        /// <summary>
        /// This method outputs all dispense data parameters (amplitude, acceleration ...)
        /// for a special volume in the json data.
        /// </summary>
        WhiPipDataResponse GetWhiPipParametersForVolume(string whiPipJsonData, double volume);

        ///<summary>
        ///This method outputs the hydrostatic pressure value in the json data for a special volume.
        ///</summary>
        WhiPipDataResponse GetWhiPipHydrostaticDataForVolume(string whiPipJsonData, double hydrostaticVolume);

        #endregion

        #region setter functions

        /// <summary>
        /// Setter function that overwrites all dispense data values and returns
        /// the whole serialized json with all values.
        /// </summary>
        JsonResponse SetWhiPipParameters(string whiPipJsonData, object accelerationValues,
            object decelerationValues, object amplitudeValues, object negativeAmplitudeValues,
            object plateauSpeedValues, object plateauTimeValues, object volumes);

        /// <summary>
        /// Setter function that overwrites hydrostatic data values and returns
        /// the whole serialized json with all values.
        /// </summary>
        JsonResponse SetWhiPipHydrostaticData(string whiPipJsonData, object hydrostaticDataPressureValues,
            object hydrostaticDataVolumeValues);

        /// <summary>
        /// Setter function that overwrites density value and returns
        /// the whole serialized json with all values.
        /// </summary>
        JsonResponse SetWhiPipDensity(string whiPipJsonData, double densityValue);

        /// <summary>
        /// Setter function that sets one point for each dispense data values and gets back
        /// the whole serialized json.
        /// </summary>
        JsonResponse SetOneValueForWhiPipParameters(string whiPipJsonData, double accelerationValue,
            double decelerationValue, double amplitudeValue, double negativeAmplitudeValue,
            double plateauSpeedValue, double plateauTimeValue, double volume);

        #endregion
    }
}
