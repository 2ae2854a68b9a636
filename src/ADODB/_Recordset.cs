/*
 * Declares a COM-imported recordset interface whose members have no managed bodies, so the runtime
 * forwards each call to the COM object identified by the Guid, dispatching by the DispId on each
 * member.
 */
namespace ADODB
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// DefaultMember names Fields, which also carries DispId 0 below, so both COM and reflection
    /// treat Fields as the default member.
    /// </summary>
    [ComImport, TypeIdentifier, DefaultMember("Fields"), Guid("00000556-0000-0010-8000-00AA006D2EA4")]
    public interface _Recordset : Recordset21
    {
        /// <summary>
        /// Both arguments are marshaled as VARIANTs, so one field name or an array of names can be
        /// passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f4)]
        void AddNew([In, Optional, MarshalAs(UnmanagedType.Struct)] object FieldList, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Values);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f6)]
        void Close();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f9)]
        void Move([In] int NumRecords, [In, MarshalAs(UnmanagedType.Struct), Optional] object Start);
        /// <summary>
        /// Options defaults to -1 when the caller omits it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3fe)]
        void Open([In, MarshalAs(UnmanagedType.Struct), Optional] object Source, [In, MarshalAs(UnmanagedType.Struct), Optional] object ActiveConnection, [In] CursorTypeEnum CursorType = CursorTypeEnum.adOpenUnspecified, [In] LockTypeEnum LockType = LockTypeEnum.adLockUnspecified, [In] int Options = -1);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x401)]
        void Update([In, MarshalAs(UnmanagedType.Struct), Optional] object Fields, [In, MarshalAs(UnmanagedType.Struct), Optional] object Values);
        [DispId(0)]
        Fields Fields { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="ADODB.FieldsToInternalFieldsMarshaler")] get; }
        [DispId(0x3f2)]
        int RecordCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f2)] get; }
        [DispId(0x3ea)]
        bool BOF { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3ea)] get; }
        /// <summary>
        /// EOF is read together with BOF to tell when a Move has left the record range.
        /// </summary>
        [DispId(0x3ee)]
        bool EOF { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3ee)] get; }
    }
}
