/*
 * Declares a COM interface, matched to an existing type by its GUID, that reads and writes
 * attributes by number and exports to a named file.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BelneLia.LanroVex.Happ
{
    [ComImport]
    [Guid("8E567522-F9BA-11CF-90B2-0000C0A810C4")]
    [TypeIdentifier]
    public interface IHNode
    {
        /// <summary>
        /// The getter and setter share one DispId, so both reach the same dispatch member; the
        /// value and the optional force argument are passed as VARIANTs.
        /// </summary>
        [DispId(1610743820)]
        [IndexerName("AttributeValue")]
        object this[[In] short attrnumber, [MarshalAs(UnmanagedType.Struct), In, Optional] object force]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743820)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743820)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743859)]
        void Export([MarshalAs(UnmanagedType.BStr), In] string filename = "");
    }
}
