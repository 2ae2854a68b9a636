using System;
using System.Runtime.InteropServices;

namespace ADODB
{
    // Summary:
    //     Specifies the type of locking used when opening a Recordset.
    //
    // 摘要:
    //     指定打开“Recordset”时使用的锁定类型。
    [Guid("0000051D-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier("ef53050b-882e-4776-b643-eda472e8e3f2", "ADODB.LockTypeEnum")]
    public enum LockTypeEnum
    {
        //
        // 摘要:
        //     Indicates an unspecified type of lock. Clones inherit lock type from the original
        //     Recordset.
        //
        // 摘要:
        //     指示未指定的锁定类型。克隆从原始“Recordset”继承锁定类型。
        adLockUnspecified = -1,
        //
        // 摘要:
        //     Read-only records (default). You cannot alter or add records.
        //
        // 摘要:
        //     只读记录（默认设置）。您无法更改或添加记录。
        adLockReadOnly = 1,
        //
        // 摘要:
        //     Pessimistic locking, record by record. The provider lock records immediately
        //     after editing.
        //
        // 摘要:
        //     悲观的逐记录锁定。提供程序在编辑后立即锁定记录。
        adLockPessimistic = 2,
        //
        // 摘要:
        //     Optimistic locking, record by record. The provider lock records only when calling
        //     the Update method.
        //
        // 摘要:
        //     乐观的逐记录锁定。提供程序仅在对其调用 Update 方法时才锁定记录。
        adLockOptimistic = 3,
        //
        // 摘要:
        //     Optimistic batch updates. Required for batch update mode.
        //
        // 摘要:
        //     乐观的批处理更新。批处理更新模式所需的。
        adLockBatchOptimistic = 4
    }
}
