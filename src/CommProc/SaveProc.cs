/*
 * Saves one meter's history record into its meter database and updates its read-history entry in
 * the project configuration database. Both OLE DB connections are opened lazily through
 * InitDbConnAndPara, and the resulting commands are cached. The project command is kept on this
 * SaveProc instance and the meter command on the meter, so later saves reuse them.
 */
using System.Data.OleDb;
using Assistant;
using Model;
using Model.DB;
using DBAccess;
using Device;
using General;
using Bll.Base.ProjectCfg;

namespace CommProc
{
    public class SaveProc
    {
        public bool SaveHisDBTable(Device.Meter meter, string saveTblName)
        {

            if (M_MyCom_ProjectConfig == null)
            {
                // The project connection is opened once per instance, and its result is not
                // checked before the command is cached.
                InitDbConnAndPara(meter.controlerInfo.ProPath + HIS_DB.PROJECT_CONFIG_PATH);
                M_MyCom_ProjectConfig = m_MyCom;
            }
            if (meter.M_MyCom_MeterConfig == null)
            {
                // If the meter database cannot be opened, nothing is saved and false is returned.
                if (!InitDbConnAndPara(meter.controlerInfo.MeterDBPath))
                    return false;
                meter.M_MyCom_MeterConfig = m_MyCom;
            }
            //计算和设置抄表率，然后保存
            meter.ModReadHis.Percent = meter.commStatistic.ReceivePercent;

            DBAccess.MeterDBSave.Instance.InsertData(meter.M_MyCom_MeterConfig, meter, saveTblName); //插入历史数据记录  
                       
            ((Bll.Base.ProjectCfg.BllReadHis)Bll.ProjectCfg.BllReadHis.Instance()).UpdateOnConn(M_MyCom_ProjectConfig, meter.ModReadHis);
            return true;
        }

        protected bool InitDbConnAndPara(string strDbPath)
        {
            try
            {
                // The connection string is built from the path through HIS_DB.GetSqlConn, then the
                // Jet database password and Persist Security Info options are appended.
                m_MyCon = new OleDbConnection(
                            HIS_DB.GetSqlConn(strDbPath) +
                            ";Jet OLEDB:Database Password=" + PassWord.PWordValue +
                            ";Persist Security Info=true");
                m_MyCon.Open();
                m_MyCom = new OleDbCommand();
                m_MyCom.Connection = m_MyCon;
            }
            catch
            {
                // Any exception from building or opening the connection returns false, and m_MyCom
                // keeps its previous value.
                return false;
            }
            return true;
        }

        OleDbConnection m_MyCon = null;
        /// <summary>
        /// Holds the command from the most recent successful open, which the caller copies into a
        /// cache.
        /// </summary>
        OleDbCommand m_MyCom = null;

        OleDbCommand M_MyCom_ProjectConfig = null;  //存储项目配置数据的OleDbCommmand
    }
}
