/*
 * Windows Forms entry point that starts meter data collection for one project and serves the
 * values over Modbus TCP. It joins the command-line words into one comma-separated string that
 * supplies the project path, startup folder, read mode and language. The steps run in a fixed
 * order: load the project's meters, build communication routes from them, start communication, map
 * register addresses into a Transformer, and start that Transformer's Modbus TCP slave on a
 * background thread. Last, it opens the history or real-time window. The window runs on the UI
 * thread until it is closed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Windows.Forms;
using System.Threading;

using DeviceService;
using General;
using XMLConfig = General.XMLConfig;
using Manager;
using Transform;
using Assistant;
using ObdaVik;
using AlroRex;
using Bll.ProjectCfg;
using Model.DB;
using Bll;

namespace ObdaVik
{
    public static class Program
    {
        /// <summary>
        /// Project folder, taken from the first comma field. An empty value means no arguments were
        /// given, and startup stops with the path error.
        /// </summary>
        static public string ProPath = "";
        static public string StartUp = "";
        static public string LangId = "";

        /// <summary>
        /// Set only once the Modbus mapping is built. It stays null if that block throws first, and
        /// the real-time window receives it either way.
        /// </summary>
        static public Transformer _Trans = null;

        [STAThread]
        static void Main(string[] args)
        {
            string ProPaths = "";
            string Msg2 = "";
            string Msg3 = "";
            string Msg4 = "";
            string Msg6 = "";
            string Msg7 = "";
            string Msg8 = "";

            if (args.Length > 0)
            {
                for (int i = 0; i < args.Length; i++)
                {
                    // The words are rejoined with single spaces so a path that contains spaces
                    // survives the shell splitting. Commas, not spaces, separate the fields.
                    ProPaths = ProPaths + args[i].ToString();
                    if (i < (args.Length - 1))
                    {
                        ProPaths = ProPaths + " ";
                    }
                }
                // Expects at least four comma fields: path, startup folder, RT or HIS, and
                // language id.
                ProPath = ProPaths.Split(',')[0];
                StartUp = ProPaths.Split(',')[1];

                // RT selects real-time reading (ReadType 1) and HIS selects history reading (0).
                // Any other text leaves ReadType as it was.
                if (ProPaths.Split(',')[2] == "RT")
                {
                    HIS_DB.ReadType = 1;
                }
                else if (ProPaths.Split(',')[2] == "HIS")
                {
                    HIS_DB.ReadType = 0;
                }

                LangId = ProPaths.Split(',')[3];

                // Language id "1" selects the Chinese messages, and any other id selects English.
                if (LangId == "1")
                {
                    Msg2 = "当前仪表组存在组态冲突的仪表，请检查！";
                    Msg3 = "请选择需要通讯的仪表";
                    Msg4 = "在采集过程中请不要设置电脑进入休眠状态";
                    Msg6 = "工程路径不存在...";
                    Msg8 = "Modbus服务器启动失败！";
                    Msg7 = "提示";
                }
                else
                {
                    Msg2 = "The Meter cluster configuration conflict Meter, please check!";
                    Msg3 = "Please select a need communication Meter!";
                    Msg4 = "In the process of collection, please don't set the computer to enter a dormant state!";
                    Msg6 = "Engineering path does not exist!";
                    Msg7 = "Prompt";
                    Msg8 = " Modbus server startup failed!";
                }
            }

            // Built before the path check, so StartUp is empty here when no arguments were passed.
            string SqlConnStr = StartUp + HIS_DB.DB_TP_PATH + HIS_DB.HIS_CONFIG_PATH;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (ProPath != "")
            {
                MeterManager.Instance.MeterList.Clear();

                // With real-time communication enabled, the send interval comes from the project
                // configuration database.
                if (XMLConfig.Instance.controlerPara.RTCommEnable != 0)
                {
                    XMLConfig.Instance.sendInterval = BllReadRealTask.Instance().GetReadRealInter(HIS_DB.GetSqlConn(ProPath) + HIS_DB.PROJECT_CONFIG_PATH);//获取项目配置文件中,实时采集的采集时间
                }

                //根据项目地址读取工程下所有添加了的仪表
                MeterManager.Instance.ReadAllMetersFromDB(StartUp, SqlConnStr, ProPath);

                // Stops with a prompt when the project has no meters.
                if (MeterManager.Instance.MeterList.Count == 0)
                {
                    //请选择需要通讯的仪表
                    MessageBox.Show(Msg3, Msg7, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // CreateRouteList reports its outcome through this ref value. Both 1 and 2 are
                // handled as a configuration conflict and stop startup.
                int RouteIndex = 0;
                //创建路由
                RouteManager.Instance.CreateRouteList(MeterManager.Instance.MeterList, ref RouteIndex);

                if (RouteIndex == 1)
                {
                    //组态冲突的仪表
                    MessageBox.Show(Msg2, Msg7, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                if (RouteIndex == 2)
                {
                    MessageBox.Show(Msg2, Msg7, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                else
                {
                    //通讯
                    CommProcManager.Instance.Init(RouteManager.Instance.RouteList);

                    // Every meter overwrites sendInterval while history communication is enabled,
                    // so the last meter's DefSample is the one kept.
                    for (int i = 0; i < MeterManager.Instance.MeterList.Count; i++)
                    {
                        if (XMLConfig.Instance.controlerPara.HISCommEnable != 0)
                        {
                            XMLConfig.Instance.sendInterval = ((CommDevice)MeterManager.Instance.MeterList[i]).viewModMeterInfo.DefSample;
                        }
                    }

                    MessageBox.Show(Msg4, Msg7, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    ((CommManager)CommProcManager.Instance).StartComm();

                    try
                    {
                        //LIST赋值40001 和40002的起始项数
                        List<int> BaseAddress = new List<int>();
                        // Index 0 holds -1, so a ModbusSTAdrressID of k from 1 to 64 maps to base
                        // 1024*(k-1)+1. For example, ID 1 gives 1 and ID 2 gives 1025.
                        BaseAddress.Add(-1);
                        for (int i = 0; i < 64; i++)
                        {
                            BaseAddress.Add((1024 * i) + 1);
                        }

                        // One row per database. Each row supplies DBName and its block index
                        // ModbusSTAdrressID.
                        DataTable FactorData = ((Bll.Base.ProjectCfg.BllProjectDB)Bll.ProjectCfg.BllProjectDB.Instance()).GetSelectList(Model.DB.HIS_DB.ACCESS_DB_DEFCONN + ProPath + HIS_DB.PROJECT_CONFIG_PATH, 0, "", "", "");
                        List<XlsItem> dataList = new List<XlsItem>();
                        dataList.Clear();

                        for (int i = 0; i < FactorData.Rows.Count; i++)
                        {
                            DataRow myRow = FactorData.Rows[i];
                            string DBName = myRow["DBName"].ToString();
                            int testid = 0;
                            testid = ((int)myRow["ModbusSTAdrressID"]);
                            //仪表数目
                            int DevCount = 64;

                            for (int j = 0; j < DevCount; j++)
                            {
                                XlsItem item = new XlsItem();
                                item.ItemName = DBName + ".AI" + (j + 1).ToString("00");
                                item.ItemType = ItemType.Float;
                                // Each float takes two registers, so item j sits at base+2j. With
                                // ID 2 and j=3, the item is DBName.AI04 at register 1031.
                                item.RegIndex = BaseAddress[testid] + (j * 2);
                                dataList.Add(item);
                            }
                        }

                        //整形点需要转换
                        List<XlsItem> intypes = new List<XlsItem>();
                        _Trans = new Transformer();
                        _Trans.InitDataSource(dataList, intypes);//根据数据库里的信息初始化Item

                        //开启服务端
                        IPHostEntry MyEntry = Dns.Resolve(System.Environment.MachineName);

                        int Port = Bll.ProjectCfg.BllModbusServerConfig.Instance().GetModbusServerPort(HIS_DB.GetSqlConn(ProPath) + HIS_DB.PROJECT_CONFIG_PATH);

                        // Only the first resolved address of the machine name is used. With no
                        // address at all, the server is not started and the failure message
                        // appears.
                        if (MyEntry.AddressList.Length > 0)
                        {
                            string myServerIp = MyEntry.AddressList[0].ToString();

                            _Trans.SetServerPara(myServerIp, Port);//服务端IP，端口

                            ThreadStart childref = new ThreadStart(_Trans.StartModbusTcpSlave);//开启服务端函数
                            Thread childThread = new Thread(childref);
                            childThread.Name = "StartModbusTcpSlave";
                            // A background thread, so the slave does not keep the process alive
                            // once the window closes.
                            childThread.IsBackground = true;
                            childThread.Start();
                        }
                        else
                        {
                            MessageBox.Show(Msg8, Msg7, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    catch
                    {
                        // Any exception while building the mapping or starting the server only
                        // shows this message. The window below still opens.
                        MessageBox.Show(Msg8, Msg7, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    // HIS mode shows the history progress with pause and resume; RT mode the live curve.
                    if (HIS_DB.ReadType == 0)
                    {
                        // The history window receives only the routes.
                        Application.Run(new ReadHisData(RouteManager.Instance.RouteList));
                    }
                    else
                    {
                        // The real-time window receives the meters and the Transformer.
                        Application.Run(new RealDataCurve(MeterManager.Instance.MeterList, _Trans));
                    }
                }
            }
            else
            {
                // Reached when no arguments supplied a project path.
                MessageBox.Show(Msg6);
            }
        }
    }

}
