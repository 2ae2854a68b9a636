using System;
using System.Runtime.InteropServices;

namespace ADODB
{
    // Summary:
    //     Specifies the type of cursor used when opening a Recordset.
    //
    // 摘要:
    //     指定打开“Recordset”时使用的游标的类型。
    [TypeIdentifier("ef53050b-882e-4776-b643-eda472e8e3f2", "ADODB.CursorTypeEnum")]
    [Guid("0000051B-0000-0010-8000-00AA006D2EA4")]
    public enum CursorTypeEnum
    {
        //
        // 摘要:
        //     Uses the default cursor. For Microsoft Access Extensions for DDL and security,
        //     if you do not specify a cursor type, the default behavior is a forward-only,
        //     read-only Recordset. Cannot be used to add a new Recordset; will generate an
        //     error.
        //
        // 摘要:
        //     使用默认光标。对于用于 DDL 和安全性的 Microsoft Access 扩展，如果未指定光标类型，则默认行为是仅向前、只读“Recordset”。不能用于添加新“Recordset”；否则将生成错误。
        adOpenUnspecified = -1,
        //
        // 摘要:
        //     可向前查看记录，但无法查看其他人所作的更改。此设置可在需要单次顺序传递“Recordset”的情况下加快性能。
        adOpenForwardOnly = 0,
        //
        // 摘要:
        //     Keyset 游标的行为类似于动态游标，只是它还禁止访问其他用户添加的记录。数据更改仍然可见（例如，如果其他用户更改某个不是键集一部分的值）。
        adOpenKeyset = 1,
        //
        // 摘要:
        //     Dynamic cursor; shows additions, deletions, and changes. Supports all types of
        //     movement through the Recordset that are not dependent on bookmarks; however is
        //     not available when the CommandTypeEnum property is set to adCmdTableDirect.
        //     Bookmarked navigation is not available with an adCmdTableDirect cursor. The
        //     Jet SQL ORDER BY clause is a schema-level operation and must be applied using
        //     ADOX to set the Column.SortOrder property.
        //
        // 摘要:
        //     动态光标；显示添加、删除和更改的内容。支持通过 Recordset 进行所有类型的移动，而不依赖于书签；但是，如果CommandTypeEnum属性设置为adCmdTableDirect，则无法使用。
        //     通过“adCmdTableDirect”游标无法使用带书签的导航。Jet SQL ORDER BY 子句是一个架构级操作，必须通过 ADOX 来应用以设置
        //     Column.SortOrder 属性。
        adOpenDynamic = 2,
        //
        // 摘要:
        //     Recordset 的完整静态拷贝。从任一“Recordset”中添加、更改或删除记录对另一个“Recordset”没有任何影响。支持通过
        //     Recordset 进行所有类型的移动。
        //
        // 摘要:
        //     A complete static copy of a Recordset. Any additions, changes, or deletions to
        //     either Recordset have no effect on the other. Supports all types of movement
        //     through the Recordset.
        adOpenStatic = 3
    }
}
