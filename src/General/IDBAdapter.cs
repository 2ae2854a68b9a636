using System;
using System.Collections.Generic;
using System.Data.OleDb;
using ADODB;
using Device;
using System.Data;

namespace General {
    /// <summary>
    /// Storage contract for meter data. It offers two ways to write readings: through an
    /// OleDbCommand against a per-meter database given by path and name, or through an ADODB
    /// Recordset into a named table.
    /// </summary>
    public interface IDBAdapter {
        /// <summary>
        /// 得到所有电表的信息
        /// </summary>
        /// <param name="proPath">运行时刻路径</param>
        /// <param name="meterList">表的链表对象</param>
        /// <param name="dt">存储对表的配置信息</param>
        /// <returns>是否操作成功</returns>
        /// <remarks>2018-12-11： 增加历史数据的配置文件 </remarks>
        bool GetAllMeters(string proPath, string HisConfigPath, ref List<Meter> meterList, DataTable dt);

        /// <summary>
        /// 获取电表历史数据记录信息
        /// </summary>
        /// <remarks>2012-9-28 添加该方法</remarks>
        bool GetReadHisInfo(string proPath, List<Meter> meterList, DataTable dt);

        /// <summary>
        /// 保存实时数据
        /// </summary>
        /// <returns>是否操作成功</returns>
        bool SaveRTData(OleDbCommand MyCom, Meter meter, string meterDBPath, string meterDBName);

        /// <summary>
        /// 保存计量实时数据
        /// </summary>
        /// <returns>是否操作成功</returns>
        /// <remarks>2018-11-2 </remarks>
        bool SaveRTData(Recordset rs, OleDbCommand MyCom, Meter meter, string saveTblName);

        /// <summary>
        /// 保存历史数据的方法
        /// </summary>
        bool SaveHisData(OleDbCommand MyCom, Meter meter, string meterDBPath, string meterDBName);

        /// <summary>
        /// 保存计量历史数据的方法
        /// </summary>
        /// <remarks> 2018-11-2 </remarks>
        bool SaveHisData(Recordset rs, OleDbCommand MyCom, Meter meter, string saveTblName);

        /// <summary>
        /// 创建数据库
        /// </summary>
        /// <returns>是否操作成功</returns>
        bool CreatDB(string StartUp, string proPath, List<Meter> dt);

        /// <summary>
        /// 获取计量最早日期
        /// </summary>
        DateTime GetStartTime(OleDbCommand MyCom, string meterDBName);

        /// <summary>
        /// 获取计量最晚日期
        /// </summary>
        DateTime GetEndTime(OleDbCommand MyCom, string meterDBName);
    }
}
