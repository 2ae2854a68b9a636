using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace ADODB
{
    // Summary:
    //     The Field objects Encapsulate the data in a specific column in a Recordset. Collection
    //     of Field objects belonging to Record or Recordset.
    [DefaultMember("Item")]
    [Guid("00000506-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier]
    [ComImport]
    public interface Fields :_ADO,IEnumerable
    {

    }
}
