/*
 * Exposes a dual COM interface, callable through the vtable or IDispatch, for setting tadm
 * tolerance bands and reading the design history of a named liquid class.
 */
using System.Runtime.InteropServices;
using Quasavel.Interop.HxReg;
using HXPARAMSLib;
using HXSTARLIQUIDLib;
using LiquidClassLibrary.Response;

namespace LiquidClassLibrary
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [GuidAttribute("3FA226CD-EA43-425C-9E7F-1751EFD4846E")]
    public interface ILiquidClassLibraryComInterface
    {
        /// <summary>
        /// The band values are typed object so that COM clients can pass them as VARIANTs.
        /// </summary>
        int SetTadmToleranceBand(string liquidClassName, double volume, int tadmAspOrDispStep, object upperBandTimeValues, object upperBandPressureValues, object lowerBandTimeValues, object lowerBandPressureValues);
        GetDesignHistoryResponse GetDesignHistory(string liquidClassName);
    }
}
