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
    [Guid("0000054F-0000-0010-8000-00AA006D2EA4")]
    [DefaultMember("Fields")]
    [TypeIdentifier]
    [ComImport]
    public interface Recordset20 : Recordset15
    {
        //
        // 摘要:
        //     Returns the Fields collection from the Recordset
        //
        // 返回结果:
        //     The collection of Field objects contained within the Recordset.
        [DispId(0)]
        new Fields Fields
        {
            // Redeclares Fields with the same dispatch id and marshaler so it takes the place of
            // the Recordset15 member.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "ADODB.FieldsToInternalFieldsMarshaler")]
            get;
        }

    }
}
