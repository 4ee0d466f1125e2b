/*
 * Widens the parameter collection with adding, single-key reading, lookup and key listing. Members
 * map onto the native vtable in declaration order, and the gap placeholders fill the DispIds
 * skipped between declared members: _VtblGap3_3 holds three slots, matching DispIds 3 to 5 between
 * Add at 2 and Item1 at 6.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.InteropServices;

namespace HXPARAMSLib
{
    [ComImport]
    [Guid("A16E45F5-C13F-4A39-AB9F-4510AFE9EBDC")]
    [DefaultMember("Item")]
    public interface IHxPars3 : IHxPars2
    {
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _VtblGap1_1();

        [DispId(0)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object Item([In][MarshalAs(UnmanagedType.Struct)] object iKey0, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey1, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey2, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey3, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey4, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey5, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey6, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey7, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey8, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey9);

        /// <summary>
        /// One slot, lining up with DispId 1 between Item and Add.
        /// </summary>
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _VtblGap2_1();

        /// <summary>
        /// Takes the value first and then its keys, mirroring Item's key list with iKey0 required.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Add([In][MarshalAs(UnmanagedType.Struct)] object iValue, [In][MarshalAs(UnmanagedType.Struct)] object iKey0, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey1, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey2, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey3, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey4, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey5, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey6, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey7, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey8, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey9);

        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _VtblGap3_3();

        /// <summary>
        /// Reads with exactly one key, unlike Item's up to ten.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Item1([In][MarshalAs(UnmanagedType.Struct)] object iKey);

        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _VtblGap4_2();

        /// <summary>
        /// Returns a bool alongside the value written to poValue, so one call yields both.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool LookupItem([In][MarshalAs(UnmanagedType.Struct)] object iKey, [MarshalAs(UnmanagedType.Struct)] out object poValue);

        /// <summary>
        /// Two slots, DispIds 10 and 11, keep GetKeys at DispId 12.
        /// </summary>
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _VtblGap5_2();

        /// <summary>
        /// The keys come back as a single VARIANT that the caller has to unpack.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetKeys();
    }
}
