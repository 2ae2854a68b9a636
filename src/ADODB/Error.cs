using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace ADODB
{
    // Summary:
    //     Represents a provider-specific error resulting from a failed operation. Contains
    //     information about errors for ADO operations.
    [DefaultMember("Description")]
    [Guid("00000500-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier]
    [ComImport]
    public interface Error
    {
        //
        // 摘要:
        //     Error.Description § For a provider-generated error, returns the description
        //     for the error.
        //
        // 返回结果:
        //     For a provider-generated error, returns the description for the error.
        [DispId(0)]
        string Description
        {
            // Read-only; the description comes back as a BSTR through dispatch id 0, the default
            // member.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
}
