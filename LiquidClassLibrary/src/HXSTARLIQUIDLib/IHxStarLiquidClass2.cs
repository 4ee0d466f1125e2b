using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace HXSTARLIQUIDLib
{
    /// <summary>
    /// Base of IHxStarLiquidClass4, which redeclares these two members with new; only they are
    /// declared here. No caller queries this interface by itself.
    /// </summary>
    [ComImport]
    [Guid("204A3136-21B4-4718-9BB1-ECFC86E3ED06")]
    public interface IHxStarLiquidClass2
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int InitStarLiquidClass([In][MarshalAs(UnmanagedType.Struct)] object configurationFile, [Optional][In][MarshalAs(UnmanagedType.Struct)] object readOnly, [Optional][In][MarshalAs(UnmanagedType.Struct)] object liquidDbName, [Optional][In][MarshalAs(UnmanagedType.Struct)] object createNew);

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetLiquidClass([In][MarshalAs(UnmanagedType.BStr)] string liquidClassName, [In][MarshalAs(UnmanagedType.IDispatch)] object resultPars, [In] bool checkValidationState);
    }
}
