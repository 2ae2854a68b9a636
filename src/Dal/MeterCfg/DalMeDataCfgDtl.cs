/*
 * Writes to MeDataCfgDtl, the per-channel detail rows of a meter data configuration. Two methods
 * update one channel picked by both Id and MeDataCfgId: one sets its Vac fields, the other its
 * user-defined name. A third deletes every channel of one configuration. Each method reports
 * success as whether ExecuteNonQuery changed at least one row.
 */
using System;
using System.Linq;
using Dal.Base;
using Dal.Base.MeterCfg;
using System.Data.SqlClient;
using Model.DB.MeterCfg;
using System.Data.OleDb;


namespace Dal.MeterCfg
{
    public class DalMeDataCfgDtl : Dal.Base.MeterCfg.DalMeDataCfgDtl
    {
        public DalMeDataCfgDtl(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }

        public DalMeDataCfgDtl()
            : base()
        {
        }

        /// <summary>
        /// Sets VacID, IsShowVAC and VacPath for the channel matching both Id and MeDataCfgId;
        /// returns false when no row matches, such as an Id belonging to another configuration.
        /// </summary>
        public virtual bool UpdateVacId(String sqlcon, int id, int meDataId, int vacID, string vacpath,bool isShowVac)
        {

            string strCol =
             @"update MeDataCfgDtl set [VacID]=@VacID,[IsShowVAC]=@IsShowVAC,[VacPath]=@VacPath where  [Id]=@Id and [MeDataCfgId]=@MeDataCfgId";

            // OleDb binds parameters by position, not by name, so this array keeps the order of
            // the SQL placeholders: the three SET values first, then the two WHERE keys.
            OleDbParameter[] oleParas = { 
                new OleDbParameter("@VacID", OleDbType.Integer), 
                new OleDbParameter("@IsShowVAC", OleDbType.Boolean),
                new OleDbParameter("@VacPath", OleDbType.VarChar),
                
                new OleDbParameter("@Id", OleDbType.Integer), 
                new OleDbParameter("@MeDataCfgId", OleDbType.Integer)
            };

            oleParas[0].Value = vacID;
            oleParas[1].Value = isShowVac;
            oleParas[2].Value = vacpath;

            
            oleParas[3].Value = id;
            oleParas[4].Value = meDataId;

            if (ExecuteNonQuery(sqlcon, strCol, DB.ReadAndWrite, oleParas) > 0) { return true; }
            else { return false; }
        }


        /// <summary>
        /// 按照ID更新通道的自定义名称
        /// </summary>
        /// <param name="sqlConn">连接字符串</param>
        /// <param name="id">通道ID</param>
        /// <param name="meDataId">通道配置主表ID</param>
        /// <param name="UserDef">通道自定义名称</param>
        /// <returns>处理成功</returns>
        public virtual bool UpdateFileName(String sqlConn, int id, int meDataId, string UserDef)
        {
            // Arguments come as channel id, then meDataId, the reverse of
            // DalMeDataMain.UpdateFileName, which writes the same column of the same table.
            string strCol =
             @"update MeDataCfgDtl set [ChlUserInfo]=@ChlUserInfo where  [Id]=@Id and [MeDataCfgId]=@MeDataCfgId";

            OleDbParameter[] oleParas = { 
                new OleDbParameter("@ChlUserInfo", OleDbType.VarChar), 
                new OleDbParameter("@Id", OleDbType.Integer), 
                new OleDbParameter("@MeDataCfgId", OleDbType.Integer)
            };

            oleParas[0].Value = UserDef;
            oleParas[1].Value = id;
            oleParas[2].Value = meDataId;

            if (ExecuteNonQuery(sqlConn, strCol, DB.ReadAndWrite, oleParas) > 0) { return true; }
            else { return false; }
        }



        /// <summary>
        /// 删除所有读取通道配置详细信息
        /// </summary>
        /// <param name="sqlConn">连接字符串</param>
        /// <param name="meDataCfgId">关联主表ID</param>
        /// <returns>处理成功</returns>
        public virtual bool DeleteByMeDataCfgId(String sqlConn, int meDataCfgId)
        {
            string strSql = @"delete from MeDataCfgDtl where [MeDataCfgId]=@MeDataCfgId";

            OleDbParameter[] oleParas = { new OleDbParameter("@MeDataCfgId", OleDbType.Integer), };
            oleParas[0].Value = meDataCfgId;

            // Returns false both when nothing was deleted and when the configuration had no
            // channel rows, so an empty configuration reads as failure.
            return ExecuteNonQuery(sqlConn, strSql, DB.ReadAndWrite, oleParas) > 0;
        }
    }
}
