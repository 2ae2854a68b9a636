namespace Model.DB
{
    /// <summary>
    /// 仪表的建立方式（ProjectDB.DBType）
    /// </summary>
    public enum DBType
    {
        /// <summary>
        /// 用户新建或搜索加入的仪表；导入文件建立的仪表为 1
        /// </summary>
        已建工程 = 0
    }
}
