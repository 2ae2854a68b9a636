/*
 * Declares three COM interop interfaces for ADO recordsets. Each one extends the previous:
 * Recordset21 extends Recordset20, which extends Recordset15, which extends _ADO. Each exposes a
 * single read-only Fields property at dispatch ID 0. That property's result is converted through a
 * custom marshaler named by string. Each interface is identified to COM only by its GUID
 * attribute.
 */
namespace ADODB {
    #region Library ADODB.Recordset15
    /// <summary>
    /// TypeIdentifier together with ComImport and a fixed GUID lets the runtime treat this
    /// interface as equivalent to any other interface declaration with the same GUID.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("0000050E-0000-0010-8000-00AA006D2EA4")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Reflection.DefaultMemberAttribute("Fields")]

    public interface Recordset15 : _ADO
    {

        /// <summary>
        /// DispId 0 marks Fields as the default member for late-bound callers, and DefaultMember
        /// does the same for reflection.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        Fields Fields
        {
            // The getter has no managed body; the call goes to the COM object, and its result is
            // converted by the named custom marshaler rather than by default interface marshaling.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "ADODB.FieldsToInternalFieldsMarshaler")]
            get ;
        }
    }
    #endregion

    #region Library ADODB.Recordset20
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("0000054F-0000-0010-8000-00AA006D2EA4")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Reflection.DefaultMemberAttribute("Fields")]

    public interface Recordset20 : Recordset15
    {

        /// <summary>
        /// A ComImport interface does not take its base's members into its own layout, so Fields is
        /// declared again here with the same DispId 0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        Fields Fields
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "ADODB.FieldsToInternalFieldsMarshaler")]
            get ;
        }
    }
    #endregion

    #region Library ADODB.Recordset21
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("00000555-0000-0010-8000-00AA006D2EA4")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Reflection.DefaultMemberAttribute("Fields")]

    public interface Recordset21 : Recordset20
    {

        /// <summary>
        /// Declared again for the same reason as in Recordset20, keeping dispatch ID 0 and the same
        /// marshaler.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        Fields Fields
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "ADODB.FieldsToInternalFieldsMarshaler")]
            get ;
        }
    }
    #endregion
}
