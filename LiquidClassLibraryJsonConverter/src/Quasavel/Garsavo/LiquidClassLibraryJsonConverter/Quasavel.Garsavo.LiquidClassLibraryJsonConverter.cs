using Quasavel.Garsavo.LiquidClassLibraryJsonConverter.Response;
using LiquidClassLibraryJsonConverter;
using LiquidClassLibraryJsonConverter.Response;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.Json;

// ReSharper disable UseRawString

namespace Quasavel.Garsavo.LiquidClassLibraryJsonConverter;

/// <summary>
/// This class converts data from .whipip json format to Worklist-Parameter and vice versa
/// </summary>
[ComVisible(true)]
[Guid("BCF6B545-93C7-4B4E-8750-429C29C641AF")]
[ProgId("LiquidClassLibraryJsonConverter")]
public class LiquidClassLibraryCom : ILiquidClassLibraryComInterface
{
    /// <summary>
    /// This function serialize a whipip json string for WorklistParameters.
    /// </summary>
    public WhiPipDataResponseArray GetWhiPipParameters(string whiPipJsonData)
    {
        // Deserialize returns null for the JSON literal null, and this code dereferences
        // SoftwareData and DispenseData without checks. Empty input throws a JsonException.
        var whiPipData = JsonSerializer.Deserialize<WhiPipData>(whiPipJsonData);
        return new WhiPipDataResponseArray
        {
            AccelerationValues = ConvertSecondsSquaredToMilliSecondsSquared(whiPipData.SoftwareData.DispenseData
                .AccelerationValues).Select(d => Math.Round(d, 6)).ToArray(),
            DecelerationValues = ConvertSecondsSquaredToMilliSecondsSquared(whiPipData.SoftwareData.DispenseData
                .DecelerationValues).Select(d => Math.Round(d, 6)).ToArray(),
            AmplitudeValues = ConvertNanoLitreToMikroLitre(whiPipData.SoftwareData.DispenseData.AmplitudeValues)
                .Select(d => Math.Round(d, 3)).ToArray(),
            NegativeAmplitudeValues =
                ConvertNanoLitreToMikroLitre(whiPipData.SoftwareData.DispenseData.NegativeAmplitudeValues)
                    .Select(d => Math.Round(d, 3)).ToArray(),
            PlateauSpeedValues =
                ConvertNanoLitreToMikroLitre(whiPipData.SoftwareData.DispenseData.PlateauSpeedValues)
                    .Select(d => Math.Round(d, 3)).ToArray(),
            PlateauTimeValues = ConvertMikroSecondsToMilliSeconds(whiPipData.SoftwareData.DispenseData.PlateauTimeValues)
                .Select(d => Math.Round(d, 3)).ToArray(),
            Volumes = whiPipData.SoftwareData.DispenseData.Volumes.Select(d => Math.Round(d, 3)).ToArray()
        };
    }

    /// <summary>
    /// This function serialize a whipip json string for WorklistHydrostaticData.
    /// </summary>
    public WhiPipDataResponseArray GetWhiPipHydrostaticData(string whiPipJsonData)
    {
        var whiPipData = JsonSerializer.Deserialize<WhiPipData>(whiPipJsonData);

        return new WhiPipDataResponseArray
        {
            HydrostaticDataPressureValues = whiPipData.SoftwareData.HydrostaticData.PressureValues
                .ToArray(),
            HydrostaticDataVolumeValues = whiPipData.SoftwareData.HydrostaticData.Volumes.ToArray()
        };
    }

    /// <summary>
    /// This function serialize a whipip json string for WorklistDensity.
    /// </summary>
    public WhiPipDataResponseArray GetWhiPipDensity(string whiPipJsonData)
    {
        var whiPipData = JsonSerializer.Deserialize<WhiPipData>(whiPipJsonData);

        return new WhiPipDataResponseArray { DensityValue = whiPipData.GeneralData.Density };
    }

    /// <summary>
    /// This function serialize a whipip json string for WorklistParametersForVolume.
    /// </summary>
    public WhiPipDataResponse GetWhiPipParametersForVolume(string whiPipJsonData, double volume)
    {
        // The values are already unit-converted and rounded by GetWhiPipParameters. Matching the
        // rounded volumes against the requested one therefore means a stored volume with more than
        // 3 decimals never matches exactly and falls through to interpolation.
        var whiPipParameters = GetWhiPipParameters(whiPipJsonData);

        // An exact volume match returns the stored row directly. Otherwise the result is
        // interpolated, and every parameter array must be index-aligned with Volumes and sorted
        // ascending by volume.
        for (var i = 0; i < whiPipParameters.Volumes.Length; i++)
            if (whiPipParameters.Volumes[i] == volume)
                return new WhiPipDataResponse
                {
                    AccelerationValue = Math.Round(whiPipParameters.AccelerationValues[i], 6),
                    DecelerationValue = Math.Round(whiPipParameters.DecelerationValues[i], 6),
                    AmplitudeValue = Math.Round(whiPipParameters.AmplitudeValues[i], 3),
                    NegativeAmplitudeValue = Math.Round(whiPipParameters.NegativeAmplitudeValues[i], 3),
                    PlateauSpeedValue = Math.Round(whiPipParameters.PlateauSpeedValues[i], 3),
                    PlateauTimeValue = Math.Round(whiPipParameters.PlateauTimeValues[i], 3),
                    Volume = Math.Round(whiPipParameters.Volumes[i], 3)
                };

        // Acceleration and deceleration are rounded to 6 decimals by the interpolation itself. The
        // other values are rounded again to 3 decimals to match the exact-match branch.
        return new WhiPipDataResponse
        {
            AccelerationValue = GetInterpolatedWhiPipParameters(volume, whiPipParameters.Volumes,
                whiPipParameters.AccelerationValues),
            DecelerationValue = GetInterpolatedWhiPipParameters(volume, whiPipParameters.Volumes,
                whiPipParameters.DecelerationValues),
            AmplitudeValue = Math.Round(GetInterpolatedWhiPipParameters(volume, whiPipParameters.Volumes,
                whiPipParameters.AmplitudeValues), 3),
            NegativeAmplitudeValue = Math.Round(GetInterpolatedWhiPipParameters(volume, whiPipParameters.Volumes,
                whiPipParameters.NegativeAmplitudeValues), 3),
            PlateauSpeedValue = Math.Round(GetInterpolatedWhiPipParameters(volume, whiPipParameters.Volumes,
                whiPipParameters.PlateauSpeedValues), 3),
            PlateauTimeValue = Math.Round(GetInterpolatedWhiPipParameters(volume, whiPipParameters.Volumes,
                whiPipParameters.PlateauTimeValues), 3),
            Volume = Math.Round(
                GetInterpolatedWhiPipParameters(volume, whiPipParameters.Volumes, whiPipParameters.Volumes), 3)
        };
    }

    /// <summary>
    /// This function serialize a whipip json string for WorklistHydrostaticDataForVolume.
    /// </summary>
    public WhiPipDataResponse GetWhiPipHydrostaticDataForVolume(string whiPipJsonData, double hydrostaticVolume)
    {
        var whiPipHydrostaticData = GetWhiPipHydrostaticData(whiPipJsonData);

        // Exact double equality is used here, and the stored values are compared without any
        // rounding.
        for (var i = 0; i < whiPipHydrostaticData.HydrostaticDataVolumeValues.Length; i++)
            if (whiPipHydrostaticData.HydrostaticDataVolumeValues[i] == hydrostaticVolume)
                return new WhiPipDataResponse
                {
                    HydrostaticDataPressureValue = whiPipHydrostaticData.HydrostaticDataPressureValues[i],
                    HydrostaticDataVolumeValue = whiPipHydrostaticData.HydrostaticDataVolumeValues[i]
                };

        return new WhiPipDataResponse
        {
            HydrostaticDataPressureValue = Convert.ToInt32(GetInterpolatedWhiPipParameters(hydrostaticVolume,
                whiPipHydrostaticData.HydrostaticDataVolumeValues,
                // ReSharper disable once ConvertClosureToMethodGroup
                whiPipHydrostaticData.HydrostaticDataPressureValues.Select(d => Convert.ToDouble(d))
                    .ToArray())),
            HydrostaticDataVolumeValue = hydrostaticVolume
        };
    }

    /// <summary>
    /// This function set the parameters of a whipip json string with given parameters of WorklistParameters.
    /// </summary>
    public JsonResponse SetWhiPipParameters(string whiPipJsonData, object accelerationValues,
        object decelerationValues, object amplitudeValues, object negativeAmplitudeValues, object plateauSpeedValues,
        object plateauTimeValues, object volumes)
    {
        WhiPipData whiPipData;

        // An empty string creates a new document holding only metadata and dispense data. Any
        // other input must be a stored document with metadata, whose other sections are kept as
        // they are.
        if (whiPipJsonData.Length == 0)
            whiPipData = new WhiPipData
            {
                MetaData = new Meta { Datetime = DateTime.Now.ToString("yyyy-MM-dd H:mm") },
                SoftwareData = new SoftwareData
                {
                    DispenseData = new DispenseData
                    {
                        AccelerationValues =
                            ConvertMilliSecondsSquaredToSecondsSquared(
                                ConvertObjectToDoubleList(accelerationValues)),
                        AmplitudeValues =
                            ConvertMikroLitreToNanoLitre(ConvertObjectToDoubleList(amplitudeValues)),
                        DecelerationValues =
                            ConvertMilliSecondsSquaredToSecondsSquared(
                                ConvertObjectToDoubleList(decelerationValues)),
                        NegativeAmplitudeValues =
                            ConvertMikroLitreToNanoLitre(ConvertObjectToDoubleList(negativeAmplitudeValues)),
                        PlateauSpeedValues =
                            ConvertMikroLitreToNanoLitre(ConvertObjectToDoubleList(plateauSpeedValues)),
                        PlateauTimeValues =
                            ConvertMilliSecondsToMikroSeconds(ConvertObjectToDoubleList(plateauTimeValues)),
                        Volumes = ConvertObjectToDoubleList(volumes)
                    }
                }
            };
        else
        {
            whiPipData = JsonSerializer.Deserialize<WhiPipData>(whiPipJsonData);

            // A missing section is created from the arguments. An existing section has each list
            // cleared and refilled, so the list instances are reused. All seven lists are replaced
            // together to keep them index-aligned.
            whiPipData.SoftwareData ??= new SoftwareData();
            if (whiPipData.SoftwareData.DispenseData == null)
            {
                whiPipData.SoftwareData.DispenseData = new DispenseData
                {
                    AccelerationValues =
                        ConvertMilliSecondsSquaredToSecondsSquared(
                            ConvertObjectToDoubleList(accelerationValues)),
                    DecelerationValues =
                        ConvertMilliSecondsSquaredToSecondsSquared(
                            ConvertObjectToDoubleList(decelerationValues)),
                    AmplitudeValues =
                        ConvertMikroLitreToNanoLitre(ConvertObjectToDoubleList(amplitudeValues)),
                    NegativeAmplitudeValues =
                        ConvertMikroLitreToNanoLitre(ConvertObjectToDoubleList(negativeAmplitudeValues)),
                    PlateauSpeedValues =
                        ConvertMikroLitreToNanoLitre(ConvertObjectToDoubleList(plateauSpeedValues)),
                    PlateauTimeValues =
                        ConvertMilliSecondsToMikroSeconds(ConvertObjectToDoubleList(plateauTimeValues)),
                    Volumes = ConvertObjectToDoubleList(volumes)
                };
            }
            else
            {
                whiPipData.SoftwareData.DispenseData.AccelerationValues.Clear();
                whiPipData.SoftwareData.DispenseData.DecelerationValues.Clear();
                whiPipData.SoftwareData.DispenseData.AmplitudeValues.Clear();
                whiPipData.SoftwareData.DispenseData.NegativeAmplitudeValues.Clear();
                whiPipData.SoftwareData.DispenseData.PlateauSpeedValues.Clear();
                whiPipData.SoftwareData.DispenseData.PlateauTimeValues.Clear();
                whiPipData.SoftwareData.DispenseData.Volumes.Clear();

                whiPipData.SoftwareData.DispenseData.AccelerationValues.AddRange(
                    ConvertMilliSecondsSquaredToSecondsSquared(ConvertObjectToDoubleList(accelerationValues)));
                whiPipData.SoftwareData.DispenseData.DecelerationValues.AddRange(
                    ConvertMilliSecondsSquaredToSecondsSquared(ConvertObjectToDoubleList(decelerationValues)));
                whiPipData.SoftwareData.DispenseData.AmplitudeValues.AddRange(
                    ConvertMikroLitreToNanoLitre(ConvertObjectToDoubleList(amplitudeValues)));
                whiPipData.SoftwareData.DispenseData.NegativeAmplitudeValues.AddRange(
                    ConvertMikroLitreToNanoLitre(ConvertObjectToDoubleList(negativeAmplitudeValues)));
                whiPipData.SoftwareData.DispenseData.PlateauSpeedValues.AddRange(
                    ConvertMikroLitreToNanoLitre(ConvertObjectToDoubleList(plateauSpeedValues)));
                whiPipData.SoftwareData.DispenseData.PlateauTimeValues.AddRange(
                    ConvertMilliSecondsToMikroSeconds(ConvertObjectToDoubleList(plateauTimeValues)));
                whiPipData.SoftwareData.DispenseData.Volumes.AddRange(
                    ConvertObjectToDoubleList(volumes));
            }

            // The timestamp is refreshed only on this branch. New documents get theirs while being
            // constructed, on the same 24-hour clock.
            whiPipData.MetaData.Datetime = DateTime.Now.ToString("yyyy-MM-dd H:mm");
        }

        var jsonString = JsonSerializer.Serialize(whiPipData, new JsonSerializerOptions { WriteIndented = true });

        return new JsonResponse { JsonString = jsonString };
    }

    /// <summary>
    /// This function set the parameters of a whipip json string with given parameters of WorklistHydrostaticData.
    /// </summary>
    public JsonResponse SetWhiPipHydrostaticData(string whiPipJsonData, object hydrostaticDataPressureValues,
        object hydrostaticDataVolumeValues)
    {
        WhiPipData whiPipData;

        // Pressures go through ConvertObjectToIntList, which turns each value into an Int32 with
        // Convert.ToInt32. Fractional pressures are rounded half to even.
        if (whiPipJsonData.Length == 0)
            whiPipData = new WhiPipData
            {
                SoftwareData = new SoftwareData
                {
                    HydrostaticData = new HydrostaticData
                    {
                        PressureValues = ConvertObjectToIntList(hydrostaticDataPressureValues),
                        Volumes = ConvertObjectToDoubleList(hydrostaticDataVolumeValues)
                    }
                },
                MetaData = new Meta { Datetime = DateTime.Now.ToString("yyyy-MM-dd H:mm") },
            };
        else
        {
            whiPipData = JsonSerializer.Deserialize<WhiPipData>(whiPipJsonData);

            whiPipData.SoftwareData ??= new SoftwareData();
            if (whiPipData.SoftwareData.HydrostaticData == null)
            {
                whiPipData.SoftwareData.HydrostaticData = new HydrostaticData
                {
                    PressureValues = ConvertObjectToIntList(hydrostaticDataPressureValues),
                    Volumes = ConvertObjectToDoubleList(hydrostaticDataVolumeValues)
                };
            }
            else
            {
                whiPipData.SoftwareData.HydrostaticData.PressureValues.Clear();
                whiPipData.SoftwareData.HydrostaticData.Volumes.Clear();

                whiPipData.SoftwareData.HydrostaticData.PressureValues.AddRange(
                    ConvertObjectToIntList(hydrostaticDataPressureValues));
                whiPipData.SoftwareData.HydrostaticData.Volumes.AddRange(
                    ConvertObjectToDoubleList(hydrostaticDataVolumeValues));
            }

            whiPipData.MetaData.Datetime = DateTime.Now.ToString("yyyy-MM-dd H:mm");
        }

        var jsonString = JsonSerializer.Serialize(whiPipData, new JsonSerializerOptions { WriteIndented = true });

        return new JsonResponse { JsonString = jsonString };
    }

    /// <summary>
    /// This function set the parameters of a whipip json string with given parameters of WorklistDensity.
    /// </summary>
    public JsonResponse SetWhiPipDensity(string whiPipJsonData, double densityValue)
    {
        WhiPipData whiPipData;

        if (whiPipJsonData.Length == 0)
            whiPipData = new WhiPipData
            {
                GeneralData = new GeneralData { Density = densityValue },
                MetaData = new Meta { Datetime = DateTime.Now.ToString("yyyy-MM-dd H:mm") }
            };
        else
        {
            whiPipData = JsonSerializer.Deserialize<WhiPipData>(whiPipJsonData);
            // A missing general section is created; MetaData must exist in the given JSON.
            whiPipData.GeneralData ??= new GeneralData();
            whiPipData.GeneralData.Density = densityValue;
            whiPipData.MetaData.Datetime = DateTime.Now.ToString("yyyy-MM-dd H:mm");
        }

        var jsonString = JsonSerializer.Serialize(whiPipData, new JsonSerializerOptions { WriteIndented = true });

        return new JsonResponse { JsonString = jsonString };
    }

    /// <summary>
    /// This function set the parameters of a whipip json string with given parameters for one single volume.
    /// </summary>
    public JsonResponse SetOneValueForWhiPipParameters(string whiPipJsonData, double accelerationValue,
        double decelerationValue, double amplitudeValue, double negativeAmplitudeValue, double plateauSpeedValue,
        double plateauTimeValue, double volume)
    {
        var accelerationValues = new List<double> { accelerationValue };
        var decelerationValues = new List<double> { decelerationValue };
        var amplitudeValues = new List<double> { amplitudeValue };
        var negativeAmplitudeValues = new List<double> { negativeAmplitudeValue };
        var plateauSpeedValues = new List<double> { plateauSpeedValue };
        var plateauTimeValues = new List<double> { plateauTimeValue };
        var volumeValues = new List<double> { volume };
        WhiPipData whiPipData;

        if (whiPipJsonData.Length == 0)
            whiPipData = new WhiPipData
            {
                MetaData = new Meta { Datetime = DateTime.Now.ToString("yyyy-MM-dd H:mm") },
                SoftwareData = new SoftwareData
                {
                    DispenseData = new DispenseData
                    {
                        AccelerationValues =
                            ConvertMilliSecondsSquaredToSecondsSquared(accelerationValues),
                        AmplitudeValues = ConvertMikroLitreToNanoLitre(amplitudeValues),
                        DecelerationValues =
                            ConvertMilliSecondsSquaredToSecondsSquared(decelerationValues),
                        NegativeAmplitudeValues = ConvertMikroLitreToNanoLitre(negativeAmplitudeValues),
                        PlateauSpeedValues = ConvertMikroLitreToNanoLitre(plateauSpeedValues),
                        PlateauTimeValues = ConvertMilliSecondsToMikroSeconds(plateauTimeValues),
                        Volumes = volumeValues
                    }
                }
            };
        else
        {
            whiPipData = JsonSerializer.Deserialize<WhiPipData>(whiPipJsonData);

            // A missing dispense section starts empty, so the new row is appended below.
            whiPipData.SoftwareData ??= new SoftwareData();
            whiPipData.SoftwareData.DispenseData ??= new DispenseData
            {
                AccelerationValues = new List<int>(),
                DecelerationValues = new List<int>(),
                AmplitudeValues = new List<int>(),
                NegativeAmplitudeValues = new List<int>(),
                PlateauSpeedValues = new List<int>(),
                PlateauTimeValues = new List<int>(),
                Volumes = new List<double>()
            };

            // Exact double equality decides whether the volume is overwritten in place or added as
            // a new row. Volume is the only key that identifies a row.
            if (whiPipData.SoftwareData.DispenseData.Volumes.Any(v => v == volumeValues[0]))
            {
                for (var i = 0; i < whiPipData.SoftwareData.DispenseData.Volumes.Count; i++)
                    if (whiPipData.SoftwareData.DispenseData.Volumes[i] == volumeValues[0])
                    {
                        // Overwrites the values at every index whose volume matches, so duplicate
                        // volumes in the stored JSON are all updated alike. Volumes stays
                        // unchanged.
                        whiPipData.SoftwareData.DispenseData.AccelerationValues[i] =
                            ConvertMilliSecondsSquaredToSecondsSquared(accelerationValues)[0];
                        whiPipData.SoftwareData.DispenseData.DecelerationValues[i] =
                            ConvertMilliSecondsSquaredToSecondsSquared(decelerationValues)[0];
                        whiPipData.SoftwareData.DispenseData.AmplitudeValues[i] =
                            ConvertMikroLitreToNanoLitre(amplitudeValues)[0];
                        whiPipData.SoftwareData.DispenseData.NegativeAmplitudeValues[i] =
                            ConvertMikroLitreToNanoLitre(negativeAmplitudeValues)[0];
                        whiPipData.SoftwareData.DispenseData.PlateauSpeedValues[i] =
                            ConvertMikroLitreToNanoLitre(plateauSpeedValues)[0];
                        whiPipData.SoftwareData.DispenseData.PlateauTimeValues[i] =
                            ConvertMilliSecondsToMikroSeconds(plateauTimeValues)[0];
                    }
            }
            else
            {
                // Appends the new row to the end of all seven lists. It must come before the
                // rebuild below, which reads every list at the same index.
                whiPipData.SoftwareData.DispenseData.AccelerationValues.AddRange(
                    ConvertMilliSecondsSquaredToSecondsSquared(accelerationValues));
                whiPipData.SoftwareData.DispenseData.DecelerationValues.AddRange(
                    ConvertMilliSecondsSquaredToSecondsSquared(decelerationValues));
                whiPipData.SoftwareData.DispenseData.AmplitudeValues.AddRange(
                    ConvertMikroLitreToNanoLitre(amplitudeValues));
                whiPipData.SoftwareData.DispenseData.NegativeAmplitudeValues.AddRange(
                    ConvertMikroLitreToNanoLitre(negativeAmplitudeValues));
                whiPipData.SoftwareData.DispenseData.PlateauSpeedValues.AddRange(
                    ConvertMikroLitreToNanoLitre(plateauSpeedValues));
                whiPipData.SoftwareData.DispenseData.PlateauTimeValues.AddRange(
                    ConvertMilliSecondsToMikroSeconds(plateauTimeValues));
                whiPipData.SoftwareData.DispenseData.Volumes.AddRange(volumeValues);

                var dispenseDataValuesList = new List<DispenseDataValues>();

                // add volume-value pair to value list
                for (var i = 0; i < whiPipData.SoftwareData.DispenseData.Volumes.Count; i++)
                {
                    // Bundles the seven lists into one record per index. The rows can then be
                    // sorted by volume without losing track of which values belong together. This
                    // relies on all lists having the same length as Volumes.
                    var dispenseDataValues = new DispenseDataValues(
                        whiPipData.SoftwareData.DispenseData.Volumes[i],
                        whiPipData.SoftwareData.DispenseData.AmplitudeValues[i],
                        whiPipData.SoftwareData.DispenseData.NegativeAmplitudeValues[i],
                        whiPipData.SoftwareData.DispenseData.PlateauTimeValues[i],
                        whiPipData.SoftwareData.DispenseData.PlateauSpeedValues[i],
                        whiPipData.SoftwareData.DispenseData.AccelerationValues[i],
                        whiPipData.SoftwareData.DispenseData.DecelerationValues[i]);

                    dispenseDataValuesList.Add(dispenseDataValues);
                }

                // sort list by volume
                var sortedList = dispenseDataValuesList.OrderBy(d => d.Volume).ToList();

                // insert all sortedList items into WhiPipData values volumes, plateaTimeValues, ...
                whiPipData.SoftwareData.DispenseData.Volumes.Clear();
                whiPipData.SoftwareData.DispenseData.AmplitudeValues.Clear();
                whiPipData.SoftwareData.DispenseData.NegativeAmplitudeValues.Clear();
                whiPipData.SoftwareData.DispenseData.PlateauTimeValues.Clear();
                whiPipData.SoftwareData.DispenseData.PlateauSpeedValues.Clear();
                whiPipData.SoftwareData.DispenseData.AccelerationValues.Clear();
                whiPipData.SoftwareData.DispenseData.DecelerationValues.Clear();
                // Rewrites the lists in sorted order. Every list is filled from the same sorted
                // row, so index i still refers to one volume across all of them.
                for (var i = 0; i < sortedList.Count; i++)
                {
                    whiPipData.SoftwareData.DispenseData.Volumes.Add(sortedList[i].Volume);
                    whiPipData.SoftwareData.DispenseData.AmplitudeValues.Add(sortedList[i].Amplitude);
                    whiPipData.SoftwareData.DispenseData.NegativeAmplitudeValues.Add(sortedList[i]
                        .NegativeAmplitude);
                    whiPipData.SoftwareData.DispenseData.PlateauTimeValues.Add(sortedList[i].PlateauTime);
                    whiPipData.SoftwareData.DispenseData.PlateauSpeedValues.Add(sortedList[i].PlateauSpeed);
                    whiPipData.SoftwareData.DispenseData.AccelerationValues.Add(sortedList[i].Acceleration);
                    whiPipData.SoftwareData.DispenseData.DecelerationValues.Add(sortedList[i].Deceleration);
                }
            }

            whiPipData.MetaData.Datetime = DateTime.Now.ToString("yyyy-MM-dd H:mm");
        }

        var jsonString = JsonSerializer.Serialize(whiPipData, new JsonSerializerOptions { WriteIndented = true });
        return new JsonResponse { JsonString = jsonString };
    }

    /// <summary>
    /// This function converts a list of nanoliters to microliters.
    /// </summary>
    private List<double> ConvertNanoLitreToMikroLitre(List<int> variableToConvert)
    {
        var result = new List<double>();
        // The result is the inverse of ConvertMikroLitreToNanoLitre only up to that rounding.
        foreach (var item in variableToConvert) result.Add(item * 0.001);
        return result;
    }

    /// <summary>
    /// This function converts a list of microliters to nanoliters.
    /// </summary>
    private List<int> ConvertMikroLitreToNanoLitre(List<double> variableToConvert)
    {
        var result = new List<int>();
        // Rounds to the nearest whole nanolitre, so 2.01 µl gives 2010 nl.
        foreach (var item in variableToConvert) result.Add((int)Math.Round(item * 1000));
        return result;
    }

    /// <summary>
    /// This function converts a list of microseconds to milliseconds.
    /// </summary>
    private List<double> ConvertMikroSecondsToMilliSeconds(List<int> variableToConvert)
    {
        var result = new List<double>();
        foreach (var item in variableToConvert) result.Add(item * 0.001);
        return result;
    }

    /// <summary>
    /// This function converts a list of milliseconds to microseconds.
    /// </summary>
    private List<int> ConvertMilliSecondsToMikroSeconds(List<double> variableToConvert)
    {
        var result = new List<int>();
        // Rounds in the same way to the nearest whole microsecond.
        foreach (var item in variableToConvert) result.Add((int)Math.Round(item * 1000));
        return result;
    }

    /// <summary>
    /// This function converts a list of seconds squared to millisecondss squared.
    /// </summary>
    private List<double> ConvertSecondsSquaredToMilliSecondsSquared(List<int> variableToConvert)
    {
        const double factor =
            0.000001; // the factor 10^-6 gives a total error of 10^-6 after the insert_to_array vba function appliance and should therefore be accepted as far more accurate than an error of 10^-3
        var result = new List<double>();
        foreach (var item in variableToConvert) result.Add(item * factor);
        return result;
    }

    /// <summary>
    /// This function converts a list of millisecondss squared to seconds squared.
    /// </summary>
    private List<int> ConvertMilliSecondsSquaredToSecondsSquared(List<double> variableToConvert)
    {
        // The result must fit into an Int32. Values above about 2147.48 overflow, because the
        // unchecked cast does not throw.
        const double factor =
            1000000; // the factor 10^6 gives a total error of 10^-6 after the insert_to_array vba function appliance
        var result = new List<int>();
        foreach (var item in variableToConvert) result.Add((int)Math.Round(item * factor));
        return result;
    }

    /// <summary>
    /// This function converts a hxpars object vba structured array to a list.
    /// </summary>
    private List<double> ConvertObjectToDoubleList(object objToConvert)
    {
        // The argument must be an HxPars object. A different type throws InvalidCastException.
        var hxParams = (HXPARAMSLib.HxPars)objToConvert;
        // The keys are converted to integers and sorted numerically, so the element order follows
        // the key order and not the insertion order. Key "10" therefore comes after "2". Keys that
        // cannot be read as integers throw.
        var keys = ((object[])hxParams.GetKeys()).Select(x => Convert.ToInt32(x)).OrderBy(x => x);
        var result = new List<double>();

        foreach (var key in keys)
        {
            var value = hxParams.Item(key);
            result.Add(Convert.ToDouble(value));
        }
        return result;
    }

    /// <summary>
    /// This function converts a hxpars object vba structured array to a list.
    /// </summary>
    private List<int> ConvertObjectToIntList(object objToConvert)
    {
        var hxParams = (HXPARAMSLib.HxPars)objToConvert;
        // The keys are ordered the same way as in ConvertObjectToDoubleList, so a pressure list
        // and its volume list read from two HxPars objects line up by key.
        var keys = ((object[])hxParams.GetKeys()).Select(x => Convert.ToInt32(x)).OrderBy(x => x);
        var result = new List<int>();

        foreach (var key in keys)
        {
            var value = hxParams.Item(key);
            result.Add(Convert.ToInt32(value));
        }
        return result;
    }

    /// <summary>
    /// This function interpolates a value with linear interpolation between two nearest values of a given array. To
    /// get the nearest values of the given array with respect to its x-axis, the volumes array has to be given in the
    /// first parameter. The second parameter is the value one wants to interpolate for. The last array order has to be
    /// in ascending order. This function returns a double with 6 decimals.
    /// </summary>
    private double GetInterpolatedWhiPipParameters(double volumeOfInterest, double[] whiPipVolumeParameters,
        double[] whiPipParameters)
    {
        // Interpolates linearly between the nearest listed volume below and the nearest above
        // volumeOfInterest. Example: volumes {10, 20}, values {1.0, 3.0}, volume 15 gives
        // (3-1)/(20-10)*(15-10)+1 = 2.0. When the volume lies outside the list, the line through
        // the two nearest points on the one side is extended instead. Both indices stay 0 when
        // every difference is zero, which happens for an empty array and for an array whose only
        // entries equal volumeOfInterest.
        var startIndex = 0;
        var endIndex = 0;

        // Each list holds one entry per volume, giving its distance below (Start) or above (End)
        // the volume of interest. An entry is 0 when the volume is not on that side, so IndexOf on
        // a minimum maps straight back to an index in the volume array. An equal volume also gives
        // 0 on both sides and can never be chosen.
        var differenceValueStart = new List<double>();
        var differenceValueEnd = new List<double>();

        for (var i = 0; i < whiPipVolumeParameters.Length; i++)
        {
            if (whiPipVolumeParameters[i] < volumeOfInterest)
                differenceValueStart.Add(volumeOfInterest - whiPipVolumeParameters[i]);
            else
                differenceValueStart.Add(0);

            if (whiPipVolumeParameters[i] > volumeOfInterest)
                differenceValueEnd.Add(whiPipVolumeParameters[i] - volumeOfInterest);
            else
                differenceValueEnd.Add(0);
        }

        // This is the bracketed case, with volumes on both sides. The nearest one below and the
        // nearest one above become the two interpolation points.
        if (differenceValueStart.Any(x => x != 0))
            if (differenceValueEnd.Any(x => x != 0))
            {
                var smallestDifferenceValueStart = differenceValueStart.Where(x => x != 0).Min();
                var smallestDifferenceValueEnd = differenceValueEnd.Where(x => x != 0).Min();

                startIndex = differenceValueStart.IndexOf(smallestDifferenceValueStart);
                endIndex = differenceValueEnd.IndexOf(smallestDifferenceValueEnd);
            }

        // Every volume is at or below the volume of interest, so the value is extrapolated past
        // the top. The nearest lower volume becomes the end point and the second nearest becomes
        // the start point. With only one distinct lower volume, both points are that volume.
        if (differenceValueEnd.All(x => x == 0))
            if (differenceValueStart.Any(x => x != 0))
            {
                var smallestDifferenceValueStart = differenceValueStart.Where(x => x != 0).Min();
                startIndex = differenceValueStart.IndexOf(smallestDifferenceValueStart);
                endIndex = startIndex;
                // Excluding smallestDifferenceValueStart by value also skips any duplicate of the
                // nearest volume, so the second point lies at a different volume whenever there is
                // one.
                startIndex = differenceValueStart.IndexOf(differenceValueStart.Where(x => x != 0 && x != smallestDifferenceValueStart).DefaultIfEmpty(smallestDifferenceValueStart).Min());
            }

        // Every volume is at or above the volume of interest, so the value is extrapolated below
        // the bottom, mirroring the case above, also when there is only one distinct higher
        // volume.
        if (differenceValueStart.All(x => x == 0))
            if (differenceValueEnd.Any(x => x != 0))
            {
                var smallestDifferenceValueEnd = differenceValueEnd.Where(x => x != 0).Min();
                endIndex = differenceValueEnd.IndexOf(smallestDifferenceValueEnd);
                startIndex = endIndex;
                endIndex = differenceValueEnd.IndexOf(differenceValueEnd.Where(x => x != 0 && x != smallestDifferenceValueEnd).DefaultIfEmpty(smallestDifferenceValueEnd).Min());
            }

        // If startIndex equals endIndex, there is no line through two points, and the value at
        // that one point is kept instead of dividing 0 by 0.
        var startVolume = whiPipVolumeParameters[startIndex];
        var startParameter = whiPipParameters[startIndex];
        var endVolume = whiPipVolumeParameters[endIndex];
        if (startIndex == endIndex)
            return Math.Round(startParameter, 6);

        return Math.Round(
            (whiPipParameters[endIndex] - startParameter) /
            (endVolume - startVolume) *
            (volumeOfInterest - startVolume) + startParameter, 6);
    }
}
