/*
 * Declares the liquid class COM interface used from .NET and the integer constants that name
 * entries in liquid class data. The interface is an embedded interop type whose slots follow
 * declaration order, with one reserved gap.
 */
using HXPARAMSLib;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace HXSTARLIQUIDLib
{
    /// <summary>
    /// TypeIdentifier makes the runtime treat this declaration as the same type as any other with
    /// this GUID, so no separate interop assembly has to ship.
    /// </summary>
    [ComImport]
    [Guid("CCA55269-8A98-476F-9A54-F76582975AE9")]
    [TypeIdentifier]
    public interface IHxStarLiquidClass4 : IHxStarLiquidClass2
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new int InitStarLiquidClass([In][MarshalAs(UnmanagedType.Struct)] object configurationFile, [Optional][In][MarshalAs(UnmanagedType.Struct)] object readOnly, [Optional][In][MarshalAs(UnmanagedType.Struct)] object liquidDbName, [Optional][In][MarshalAs(UnmanagedType.Struct)] object createNew);

        /// <summary>
        /// Four slots, matching DispIds 2 to 5 between InitStarLiquidClass and GetLiquidClass.
        /// </summary>
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _VtblGap1_4();

        /// <summary>
        /// Takes the result target as an IDispatch object supplied by the caller, since the method
        /// itself returns nothing.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void GetLiquidClass([In][MarshalAs(UnmanagedType.BStr)] string liquidClassName, [In][MarshalAs(UnmanagedType.IDispatch)] object resultPars, [In] bool checkValidationState);
    }

    /// <summary>
    /// Values are distinct negative integers that climb by one inside runs and jump between groups,
    /// as from liqLiquidDevice at -533331961 to liqAspirateParameter at -533331952; every tadm
    /// member sits above every liq member.
    /// </summary>
    public enum HxGruLiquidParsKeys
    {
        liqDataDefVersion = -533331968,
        liqLiquidVersion = -533331967,
        liqLiquidName = -533331966,
        liqTipType = -533331965,
        liqDispenseMode = -533331964,
        liqOriginalLiquid = -533331963,
        liqNotes = -533331962,
        liqLiquidDevice = -533331961,
        liqAspirateParameter = -533331952,
        liqDispenseParameter = -533331951,
        liqFlowRate = -533331950,
        liqMixFlowRate = -533331949,
        liqAirTransportVolume = -533331948,
        liqBlowOutVolume = -533331947,
        liqSwapSpeed = -533331946,
        liqSettlingTime = -533331945,
        liqOverAspirateVolume = -533331936,
        liqClotRetractHeight = -533331935,
        liqStopFlowRate = -533331920,
        liqStopBackVolume = -533331919,
        liqCorrectionCurve = -533331904,
        liqPressureLLDSensitivity = -533331899,
        liqLLDMaxHeightDifference = -533331898,
        liqValidationState = -533331897,
        liqDesignHistory = -533331896,
        liqMaxAspirateVolume = -533331895,
        tadmEnabled = -533331887,
        tadmUpperToleranceBand = -533331872,
        tadmLowerToleranceBand = -533331871,
        tadmToleranceBandID = -533331870,
        tadmModifiedDate = -533331869,
        tadmMethodName = -533331864,
        tadmDbCreationTime = -533331863,
        tadmCurvePoints = -533331856,
        tadmMode = -533331855,
        tadmError = -533331854,
        tadmTimeStamp = -533331853,
        tadmStepId = -533331852,
        tadmStepNumber = -533331851,
        tadmChannelNumber = -533331850,
        tadmCurveFlagged = -533331849
    }
}
