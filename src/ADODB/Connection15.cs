using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace ADODB
{
    // Summary:
    //     Represents an open connection to a data source.
    [DefaultMember("ConnectionString")]
    [Guid("00000515-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier]
    [ComImport]
    public interface Connection15 : _ADO
    {
        //
        // 摘要:
        //     The Connection15 object represents an open connection to a data store. - Returns
        //     or sets the provider connection string.
        //
        // 返回结果:
        //     Returns the provider connection string.
        [DispId(0)]
        string ConnectionString
        {
            // Text is marshalled as a BSTR in both directions, under dispatch id 0, which is also
            // the default member.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
