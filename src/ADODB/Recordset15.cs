using System;
using System.Data.Common;
using System.Data.OleDb;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace ADODB
{
    // Summary:
    //     Represents the entire set of records from a base table or the results of an
    //     executed command
    [DefaultMember("Fields")]
    [TypeIdentifier]
    [ComImport]
    [Guid("0000050E-0000-0010-8000-00AA006D2EA4")]
    public interface Recordset15 : _ADO
    {
        //
        // 摘要:
        //     Returns the Fields collection from the Recordset
        //
        // 返回结果:
        //     The collection of Field objects contained within the Recordset.
        [DispId(0)]
        Fields Fields
        {
            // The collection is converted by the named custom marshaler rather than passed back as
            // a raw COM pointer.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "ADODB.FieldsToInternalFieldsMarshaler")]
            get;
        }
    }
}
