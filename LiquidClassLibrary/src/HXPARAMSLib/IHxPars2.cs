/*
 * Extends the parameter collection interface under its own GUID. COM interop does not carry base
 * slots into a derived interface's layout, so the gap and Item are declared again in the same
 * order as in the base.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.InteropServices;

namespace HXPARAMSLib
{
    [ComImport]
    [Guid("235427F7-A6EA-4B1F-89F2-9CFC27C09091")]
    [DefaultMember("Item")]
    public interface IHxPars2 : IHxPars
    {
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _VtblGap1_1();

        /// <summary>
        /// Hides IHxPars.Item with an identical signature so that calls through IHxPars2 reach this
        /// interface's own slot.
        /// </summary>
        [DispId(0)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object Item([In][MarshalAs(UnmanagedType.Struct)] object iKey0, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey1, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey2, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey3, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey4, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey5, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey6, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey7, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey8, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey9);
    }
}
