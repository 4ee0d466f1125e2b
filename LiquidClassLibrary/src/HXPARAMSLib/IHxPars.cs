/*
 * Declares the base COM view of a keyed parameter collection, enumerable from .NET, whose default
 * member Item reads a value under one to ten keys. The runtime binds calls against the native
 * vtable in declaration order, so the order of the members, gap included, decides which slot each
 * call reaches.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace HXPARAMSLib
{
    [ComImport]
    [Guid("62458BA1-1DEB-11D1-8C7D-004095E12BC7")]
    [DefaultMember("Item")]
    public interface IHxPars : IEnumerable
    {
        /// <summary>
        /// Reserves one vtable slot ahead of Item; removing it would move Item onto the wrong
        /// native method.
        /// </summary>
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _VtblGap1_1();

        [DispId(0)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Item([In][MarshalAs(UnmanagedType.Struct)] object iKey0, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey1, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey2, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey3, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey4, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey5, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey6, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey7, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey8, [Optional][In][MarshalAs(UnmanagedType.Struct)] object iKey9);
    }
}
