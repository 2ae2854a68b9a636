namespace Model.DB
{
    /// <summary>
    /// 仪表的采集状态（ProjectDB.DBState）
    /// </summary>
    public enum DBState
    {
        /// <summary>
        /// 未采集；开始实时采集时 updateProDBState 写为 1
        /// </summary>
        停止 = 0
    }
}
