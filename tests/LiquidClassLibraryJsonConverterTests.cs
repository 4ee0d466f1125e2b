/*
 * Tests the converter's jobs on a stored .whipip document that keeps its values in whole device
 * units, which the getters hand out scaled down (acceleration 1000000 reads as 1.0). Each setter
 * returns a result whose JsonString is the new document, and most tests feed that string back into
 * a getter to check the round trip. Where a test needs the raw stored integers or a section that
 * it checks directly, it deserializes WhiPipData instead. Empty input splits the jobs: getters
 * refuse it, while setters start a new document from it.
 */
using System;
using System.Globalization;
using System.Text.Json;
using HXPARAMSLib;
using LiquidClassLibraryJsonConverter.Response;
using Xunit;

namespace Quasavel.Garsavo.LiquidClassLibraryJsonConverter.Tests;

/// <summary>
/// The nine jobs of the converter on a stored .whipip document, and the rules they rest on.
/// </summary>
public class LiquidClassLibraryJsonConverterTests
{
    /// <summary>
    /// Unlike the example program's document, this one has a liquid_handling section, so a test can
    /// check that a setter keeps it.
    /// </summary>
    private const string StoredDocument = """
        {
          "Version": 1,
          "general": { "Additional Liquid [ul]": 5, "Template": "jet", "Tipname": "300ul", "density [g/cm^3]": 1.2 },
          "meta": { "Datetime": "2026-01-02 8:00", "ambient_pressure [Pa]": 101325, "humidity [%]": 40.5, "temperature [deg]": 21.5 },
          "software_data": {
            "control": "whipip",
            "dispense_data": {
              "acceleration": [1000000, 2000000, 4000000],
              "amplitude": [2000, 4000, 8000],
              "deceleration": [3000000, 3000000, 3000000],
              "negative_amplitude": [100, 200, 400],
              "plateau_speed": [500, 600, 800],
              "plateau_time": [1500, 2500, 4500],
              "volume": [10, 20, 40]
            },
            "hydrostatic_data": { "pressure": [100, 200, 400], "volume": [10, 20, 40] },
            "liquid_handling": { "Blowout volume [ul]": 30, "correction_curve": { "plunger_volume": [0, 50], "target_dispense_fluid": [0, 48.5] } }
          }
        }
        """;

    private readonly LiquidClassLibraryCom converter = new LiquidClassLibraryCom();

    /// <summary>
    /// Takes doubles only, so every value is boxed as a double; keys run 0..n-1.
    /// </summary>
    private static HxPars Pars(params double[] values)
    {
        var pars = new HxPars();
        for (var i = 0; i < values.Length; i++)
            pars.Add(values[i], i);
        return pars;
    }

    [Fact]
    public void GetWhiPipParametersGivesTheDispenseDataInWorklistUnits()
    {
        var parameters = converter.GetWhiPipParameters(StoredDocument);

        // Acceleration is stored ×1,000,000; amplitude, negative amplitude and plateau time are
        // stored ×1000.
        Assert.Equal(new[] { 1.0, 2.0, 4.0 }, parameters.AccelerationValues);
        Assert.Equal(new[] { 2.0, 4.0, 8.0 }, parameters.AmplitudeValues);
        Assert.Equal(new[] { 0.1, 0.2, 0.4 }, parameters.NegativeAmplitudeValues);
        Assert.Equal(new[] { 1.5, 2.5, 4.5 }, parameters.PlateauTimeValues);
        Assert.Equal(new[] { 10.0, 20.0, 40.0 }, parameters.Volumes);
    }

    [Fact]
    public void GetWhiPipHydrostaticDataGivesPressuresAndVolumes()
    {
        var hydrostaticData = converter.GetWhiPipHydrostaticData(StoredDocument);

        Assert.Equal(new[] { 100, 200, 400 }, hydrostaticData.HydrostaticDataPressureValues);
        Assert.Equal(new[] { 10.0, 20.0, 40.0 }, hydrostaticData.HydrostaticDataVolumeValues);
    }

    [Fact]
    public void GetWhiPipDensityGivesTheGeneralDensity()
    {
        Assert.Equal(1.2, converter.GetWhiPipDensity(StoredDocument).DensityValue);
    }

    [Fact]
    public void AGetterRefusesAnEmptyString()
    {
        // An empty string is no JSON, so a getter throws where a setter would start a new
        // document.
        Assert.Throws<JsonException>(() => converter.GetWhiPipParameters(""));
    }

    /// <summary>
    /// Values are linear in volume. At 15, halfway between 10 and 20, amplitude lies between 2 and
    /// 4, giving 3. Above 40 the 20..40 line goes on: its slope is (8−4)/20 = 0.2 per ul, so at 50
    /// amplitude is 8 + 10×0.2 = 10. Below 10 the 10..20 line goes on: at 5 it is 2 − 5×0.2 = 1.
    /// </summary>
    [Theory]
    [InlineData(20, 4.0, 2.0)] // stored
    [InlineData(15, 3.0, 1.5)] // between 10 and 20
    [InlineData(50, 10.0, 5.0)] // above 40, along 20..40
    [InlineData(5, 1.0, 0.5)] // below 10, along 10..20
    public void GetWhiPipParametersForVolumeInterpolatesBetweenAndExtrapolatesPastTheStoredVolumes(double volume, double amplitude, double acceleration)
    {
        var parameters = converter.GetWhiPipParametersForVolume(StoredDocument, volume);

        Assert.Equal(amplitude, parameters.AmplitudeValue);
        Assert.Equal(acceleration, parameters.AccelerationValue);
        Assert.Equal(volume, parameters.Volume);
    }

    [Theory]
    [InlineData(40, 400)]
    [InlineData(30, 300)]
    public void GetWhiPipHydrostaticDataForVolumeGivesTheStoredOrInterpolatedPressure(double volume, int pressure)
    {
        // 30 lies halfway between 20 and 40, so the pressure is halfway between 200 and 400; it
        // comes back as an int.
        Assert.Equal(pressure, converter.GetWhiPipHydrostaticDataForVolume(StoredDocument, volume).HydrostaticDataPressureValue);
    }

    [Fact]
    public void GetWhiPipParametersForVolumeKeepsTheValuesOfTheOnlyStoredVolume()
    {
        // A document with a single row, at volume 10: there is no second row to draw a line
        // through, so every volume gets that row's values.
        var json = converter.SetOneValueForWhiPipParameters("", 7, 3, 9, 0.3, 0.7, 2, 10).JsonString;

        Assert.Equal(9.0, converter.GetWhiPipParametersForVolume(json, 20).AmplitudeValue);
        Assert.Equal(7.0, converter.GetWhiPipParametersForVolume(json, 5).AccelerationValue);
    }

    [Fact]
    public void SetWhiPipParametersReadsKeysInNumericOrderAndKeepsTheOtherSections()
    {
        // Volume keys 10 and 2 are added in that order; read in numeric key order they give 50
        // then 100.
        var volumes = new HxPars();
        volumes.Add(100.0, 10);
        volumes.Add(50.0, 2);

        var json = converter.SetWhiPipParameters(StoredDocument, Pars(1, 2), Pars(3, 3), Pars(2, 4),
            Pars(0.1, 0.2), Pars(0.5, 0.6), Pars(1.5, 2.5), volumes).JsonString;

        Assert.Equal(new[] { 50.0, 100.0 }, converter.GetWhiPipParameters(json).Volumes);
        var document = JsonSerializer.Deserialize<WhiPipData>(json);
        Assert.Equal(1.2, document.GeneralData.Density);
        Assert.Equal(new[] { 100, 200, 400 }, document.SoftwareData.HydrostaticData.PressureValues);
        Assert.Equal(30, document.SoftwareData.LiquidHandling.BlowOutVolume);
        // The meta Datetime is rewritten with the current local time as yyyy-MM-dd H:mm; the test
        // allows two minutes of drift.
        var written = DateTime.ParseExact(document.MetaData.Datetime, "yyyy-MM-dd H:mm", CultureInfo.InvariantCulture);
        Assert.True(Math.Abs((DateTime.Now - written).TotalMinutes) < 2);
    }

    [Fact]
    public void SetWhiPipParametersStartsANewDocumentAndRoundsToWholeUnits()
    {
        // Each value is rounded to whole stored units: amplitude 2.01 × 1000 is 2010 and
        // acceleration 1.001 × 1,000,000 is 1001000; the getter reads 2.01 back.
        var json = converter.SetWhiPipParameters("", Pars(1.001), Pars(1), Pars(2.01), Pars(0.1),
            Pars(0.5), Pars(1.5), Pars(10)).JsonString;

        var document = JsonSerializer.Deserialize<WhiPipData>(json);
        // A document that SetWhiPipParameters starts has no general section.
        Assert.Null(document.GeneralData);
        Assert.Equal(new[] { 2010 }, document.SoftwareData.DispenseData.AmplitudeValues);
        Assert.Equal(new[] { 1001000 }, document.SoftwareData.DispenseData.AccelerationValues);
        Assert.Equal(new[] { 2.01 }, converter.GetWhiPipParameters(json).AmplitudeValues);
    }

    [Fact]
    public void SetWhiPipHydrostaticDataReplacesOnlyTheHydrostaticData()
    {
        var json = converter.SetWhiPipHydrostaticData(StoredDocument, Pars(150, 250), Pars(15, 25)).JsonString;

        Assert.Equal(new[] { 150, 250 }, converter.GetWhiPipHydrostaticData(json).HydrostaticDataPressureValues);
        // The dispense volumes are left as stored.
        Assert.Equal(new[] { 10.0, 20.0, 40.0 }, converter.GetWhiPipParameters(json).Volumes);
    }

    [Fact]
    public void SetWhiPipDensityWritesTheDensity()
    {
        var json = converter.SetWhiPipDensity(StoredDocument, 0.998).JsonString;

        Assert.Equal(0.998, converter.GetWhiPipDensity(json).DensityValue);
        // The density setter also starts a new document from an empty string.
        Assert.Equal(0.998, converter.GetWhiPipDensity(converter.SetWhiPipDensity("", 0.998).JsonString).DensityValue);
    }

    /// <summary>
    /// A volume already stored overwrites its row; a new volume gets a row inserted in volume
    /// order, so 30 becomes row 2 of 10, 20, 30, 40.
    /// </summary>
    [Theory]
    [InlineData(20, new[] { 10.0, 20.0, 40.0 }, 1)] // a stored volume: its row is overwritten
    [InlineData(30, new[] { 10.0, 20.0, 30.0, 40.0 }, 2)] // a new volume: inserted in volume order
    public void SetOneValueForWhiPipParametersOverwritesOrInsertsInVolumeOrder(double volume, double[] volumes, int row)
    {
        var json = converter.SetOneValueForWhiPipParameters(StoredDocument, 7, 3, 9, 0.3, 0.7, 2, volume).JsonString;

        var parameters = converter.GetWhiPipParameters(json);
        Assert.Equal(volumes, parameters.Volumes);
        Assert.Equal(9.0, parameters.AmplitudeValues[row]);
        Assert.Equal(7.0, parameters.AccelerationValues[row]);
    }

    [Fact]
    public void EachSetterAddsTheSectionsMissingFromADocumentAnotherSetterStarted()
    {
        // Each of these two documents lacks the sections that the other setters write, so every
        // setter below must add the section it needs.
        var densityDocument = converter.SetWhiPipDensity("", 0.998).JsonString;
        var hydrostaticDocument = converter.SetWhiPipHydrostaticData("", Pars(150), Pars(15)).JsonString;

        var json = converter.SetWhiPipParameters(densityDocument, Pars(1), Pars(3), Pars(2), Pars(0.1),
            Pars(0.5), Pars(1.5), Pars(10)).JsonString;
        Assert.Equal(new[] { 10.0 }, converter.GetWhiPipParameters(json).Volumes);
        json = converter.SetWhiPipHydrostaticData(densityDocument, Pars(150), Pars(15)).JsonString;
        Assert.Equal(new[] { 150 }, converter.GetWhiPipHydrostaticData(json).HydrostaticDataPressureValues);
        json = converter.SetWhiPipDensity(hydrostaticDocument, 0.998).JsonString;
        Assert.Equal(0.998, converter.GetWhiPipDensity(json).DensityValue);
        json = converter.SetOneValueForWhiPipParameters(hydrostaticDocument, 7, 3, 9, 0.3, 0.7, 2, 30).JsonString;
        Assert.Equal(new[] { 9.0 }, converter.GetWhiPipParameters(json).AmplitudeValues);
        // Adding a dispense row leaves the hydrostatic data already in the document as it was.
        Assert.Equal(new[] { 150 }, converter.GetWhiPipHydrostaticData(json).HydrostaticDataPressureValues);
    }
}
