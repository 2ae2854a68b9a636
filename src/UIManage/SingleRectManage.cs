using System.Collections.Generic;
using System.Data;
using Bll.HisCfg;
using Bll.MeterCfg;
using Model.DB;
using Model.DB.HisCfg;
using Model.DB.MeterCfg;

namespace UIManage
{
    /// <summary>
    /// 记录查看管理：保存当前查看的文件、通道、数据与标签
    /// </summary>
    /// <remarks>
    /// Single-file mode (FrmSingleFileInfoMange) fills ListRect with rAddMangeInfo and hands the
    /// manager to FrmCurve, FrmData and their dialogs, which all read ListRect[0]. Multi-file mode
    /// (FrmFileInfoMange, Group) fills ListMulRect with AddMulRectInfo and hands it to
    /// FrmCompareInfo, FrmMulCurve and SaveGroup. The configuration is read from and written to
    /// the meter's MeterConfig.mdb and the application's HisConfig.mdb through the Bll classes.
    /// </remarks>
    public class SingleRectManage
    {
        #region 单文件模式

        private List<SingleRect> _listRect = new List<SingleRect>();
        /// <summary>
        /// 单文件模式的查看记录；界面只使用第一项
        /// </summary>
        public List<SingleRect> ListRect
        {
            get { return _listRect; }
            set { _listRect = value; }
        }

        private List<ViewMeDataMain> _listModMeDataMain = new List<ViewMeDataMain>();
        /// <summary>
        /// 文件列表中显示的记录
        /// </summary>
        public List<ViewMeDataMain> ListModMeDataMain
        {
            get { return _listModMeDataMain; }
            set { _listModMeDataMain = value; }
        }

        private DataTable _tblReport;
        /// <summary>
        /// 查询出的数据（ID, Time, Data1..DataN），曲线与数据表的数据源
        /// </summary>
        public DataTable TblReport
        {
            get { return _tblReport; }
            set { _tblReport = value; }
        }

        private DataTable _label;
        /// <summary>
        /// 当前记录的标签（MeDataTag）
        /// </summary>
        public DataTable Label
        {
            get { return _label; }
            set { _label = value; }
        }

        private int _selectFileIndex = -1;
        /// <summary>
        /// 正在查看的文件在文件列表中的行号；-1 表示没有
        /// </summary>
        public int SelectFileIndex
        {
            get { return _selectFileIndex; }
            set { _selectFileIndex = value; }
        }

        #endregion

        #region 多文件模式

        private List<MulRect> _listMulRect = new List<MulRect>();
        /// <summary>
        /// 多文件对比的各组
        /// </summary>
        public List<MulRect> ListMulRect
        {
            get { return _listMulRect; }
            set { _listMulRect = value; }
        }

        private MulInfo _mulInfo = new MulInfo();
        /// <summary>
        /// 多文件对比的显示设置
        /// </summary>
        public MulInfo MulInfo
        {
            get { return _mulInfo; }
            set { _mulInfo = value; }
        }

        #endregion

        #region 单文件模式方法

        /// <summary>
        /// 清空单文件模式的查看信息
        /// </summary>
        /// <remarks>
        /// SelectFileIndex is kept: the callers set it themselves, and -1 only when the views close.
        /// </remarks>
        public void Clear()
        {
            _listRect.Clear();
            _listModMeDataMain = new List<ViewMeDataMain>();
            _tblReport = null;
            _label = null;
        }

        /// <summary>
        /// 添加一个查看记录及其通道
        /// </summary>
        /// <param name="meDataMain">记录信息；保存的是同一对象，调用者之后对它的修改（翻页时间等）对查看生效</param>
        /// <param name="rectList">文件的全部通道，按通道号顺序，Checked 为是否显示</param>
        public void rAddMangeInfo(ViewMeDataMain meDataMain, List<RectInfo> rectList)
        {
            SingleRect rect = new SingleRect();
            rect.meDataMain = meDataMain;
            // A copy of the list: the file window clears and refills its own list when another
            // file is clicked, while the views keep showing this one.
            rect.mRectInfoList = new List<RectInfo>(rectList);
            for (int i = 0; i < rect.mRectInfoList.Count; i++)
            {
                rect.mRectInfoList[i].Index = i;
            }
            _listRect.Add(rect);
        }

        /// <summary>
        /// 获取各查看记录的ID（MeDataMain.Id）
        /// </summary>
        public int[] GetMainID()
        {
            int[] ids = new int[_listRect.Count];
            for (int i = 0; i < _listRect.Count; i++)
            {
                ids[i] = _listRect[i].meDataMain.Id;
            }
            return ids;
        }

        /// <summary>
        /// 从仪表的 MeterConfig.mdb 读取当前记录的曲线设置（网格、背景色等）
        /// </summary>
        /// <returns>RectPath 为仪表目录的记录；没有查看记录或读不到时为 null</returns>
        public ModMeDataMain GetfileConfig()
        {
            if (_listRect.Count == 0)
            {
                return null;
            }
            ViewMeDataMain view = _listRect[0].meDataMain;
            // ProPath of a single-file view is the meter folder: <group>\<meter>.
            string meterPath = ((ModMeDataMain)view).ProPath;
            ModMeDataMain mod = BllMeDataMain.Instance().GetModel(HIS_DB.GetSqlConn(meterPath + HIS_DB.METER_CONFIG_PATH), view.Id);
            if (mod != null)
            {
                mod.RectPath = meterPath;
            }
            return mod;
        }

        /// <summary>
        /// 获取当前记录的全部通道（与查看共用同一通道对象）
        /// </summary>
        public List<RectInfo> GetcfgFileInfo()
        {
            if (_listRect.Count == 0)
            {
                return new List<RectInfo>();
            }
            return new List<RectInfo>(_listRect[0].mRectInfoList);
        }

        /// <summary>
        /// 获取当前记录中选中显示的通道
        /// </summary>
        public List<RectInfo> GetCheckedCfgList()
        {
            List<RectInfo> list = new List<RectInfo>();
            if (_listRect.Count == 0)
            {
                return list;
            }
            foreach (RectInfo rect in _listRect[0].mRectInfoList)
            {
                if (rect.Checked)
                {
                    list.Add(rect);
                }
            }
            return list;
        }

        /// <summary>
        /// 读取记录的标签
        /// </summary>
        /// <param name="sqlConn">MeterConfig.mdb 的连接字符串</param>
        /// <param name="meDataMainId">记录ID</param>
        /// <param name="where">附加条件（不含 where），为空表示该记录的全部标签</param>
        public DataTable GetDataTag(string sqlConn, int meDataMainId, string where)
        {
            string condition = "MeDataMainId=" + meDataMainId.ToString();
            if (!string.IsNullOrEmpty(where))
            {
                condition += " and (" + where + ")";
            }
            return BllMeDataTag.Instance().GetSelectList(sqlConn, 0, "", condition, "");
        }

        /// <summary>
        /// 保存通道设置到 MeDataCfgDtl
        /// </summary>
        /// <param name="rectList">通道（FrmFileInfo 修改过的）</param>
        /// <param name="dbPath">MeterConfig.mdb 的完整路径</param>
        /// <returns>全部通道都保存成功时为 true</returns>
        public bool UpdateCfg(List<RectInfo> rectList, string dbPath)
        {
            string sqlConn = HIS_DB.GetSqlConn(dbPath);
            bool result = true;
            foreach (RectInfo rect in rectList)
            {
                // The stored row is read first so that the columns the views never load (Check,
                // ChlDescNO, ChlDescOFF, ChlType) are written back unchanged.
                ModMeDataCfgDtl model = BllMeDataCfgDtl.Instance().GetModel(sqlConn, rect.Id);
                if (model == null)
                {
                    result = false;
                    continue;
                }
                // GetModel does not read MeDataCfgId, which the update matches on.
                model.MeDataCfgId = rect.MeDataCfgId;
                model.HisChlNum = rect.HisChlNum;
                model.RlyChlName = rect.RlyChlName;
                model.Tag = rect.Tag;
                model.ChlDesc = rect.ChlDesc;
                model.Unit = rect.Unit;
                model.ChlColor = rect.ChlColor;
                model.AISample = rect.AISample;
                model.Decimals = rect.Decimals;
                model.ChlUserInfo = rect.ChlUserInfo;
                model.ChlRangeL = rect.ChlRangeL;
                model.ChlRangeH = rect.ChlRangeH;
                if (!BllMeDataCfgDtl.Instance().Update(sqlConn, model))
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// 保存记录的曲线设置（网格、背景色、X/Y 网格数）到 MeDataMain
        /// </summary>
        /// <param name="mod">由 GetfileConfig 读出并修改的记录</param>
        /// <param name="dbPath">MeterConfig.mdb 的完整路径</param>
        public bool updateMeDataYcfg(ModMeDataMain mod, string dbPath)
        {
            if (!BllMeDataMain.Instance().Update(HIS_DB.GetSqlConn(dbPath), mod))
            {
                return false;
            }
            // The open views read the settings from the record they hold.
            foreach (SingleRect rect in _listRect)
            {
                if (rect.meDataMain.Id == mod.Id)
                {
                    rect.meDataMain.GridColor = mod.GridColor;
                    rect.meDataMain.BackColor = mod.BackColor;
                    rect.meDataMain.XGrid = mod.XGrid;
                    rect.meDataMain.YGrid = mod.YGrid;
                    rect.meDataMain.ShowGrid = mod.ShowGrid;
                }
            }
            return true;
        }

        #endregion

        #region 多文件模式方法

        /// <summary>
        /// 下一组的序号（从1开始），即添加后该组在 ListMulRect 中的位置加1
        /// </summary>
        public int CreateMulRectTag()
        {
            return _listMulRect.Count + 1;
        }

        /// <summary>
        /// 添加一个对比组
        /// </summary>
        /// <param name="meDataMain">记录信息，Tag 为 CreateMulRectTag 的值</param>
        /// <param name="groupDtlList">参与对比的通道（可为空，之后再加入）</param>
        public void AddMulRectInfo(ViewMeDataMain meDataMain, List<ModMeGroupDtl> groupDtlList)
        {
            MulRect mul = new MulRect();
            mul.MeDataMain = meDataMain;
            mul.RectInfoList = groupDtlList;
            _listMulRect.Add(mul);
        }

        /// <summary>
        /// 获取各组对比通道，按组再按组内顺序（与对比数据表的列顺序一致）
        /// </summary>
        public List<ModMeGroupDtl> GetMulFilecfgFileInfo()
        {
            List<ModMeGroupDtl> list = new List<ModMeGroupDtl>();
            foreach (MulRect mul in _listMulRect)
            {
                list.AddRange(mul.RectInfoList);
            }
            return list;
        }

        /// <summary>
        /// 对比曲线的条数
        /// </summary>
        public int GetMulListCfgCount()
        {
            int count = 0;
            foreach (MulRect mul in _listMulRect)
            {
                count += mul.RectInfoList.Count;
            }
            return count;
        }

        /// <summary>
        /// 从 HisConfig.mdb 读取多文件曲线的显示设置（MulYConfig 中 Id=0 的一行）
        /// </summary>
        /// <returns>读不到时为 null</returns>
        public ModMulYConfig GetMulFileConfig()
        {
            DataTable dt = BllMulYConfig.Instance().GetSelectList(HIS_DB.GetHisSqlConn(), 1, "", "Id=0", "");
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            DataRow row = dt.Rows[0];
            ModMulYConfig mod = new ModMulYConfig();
            mod.GridColor = int.Parse(row["GridColor"].ToString());
            mod.BackColor = int.Parse(row["BackColor"].ToString());
            mod.XGrid = int.Parse(row["XGrid"].ToString());
            mod.YGrid = int.Parse(row["YGrid"].ToString());
            mod.ShowGrid = int.Parse(row["ShowGrid"].ToString());
            return mod;
        }

        #endregion
    }
}
