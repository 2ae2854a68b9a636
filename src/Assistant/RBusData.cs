/*
 * Named integer constants shared across the assistant: time units, file, unzip and value kinds,
 * communication links, page and list modes, tree-icon indexes, curve and chart layouts, and check,
 * read and display states. None of these enums carries behaviour; each only fixes the numbers that
 * other code stores, compares or casts.
 */
namespace Assistant
{
    /// <summary>
    /// Members run from the smallest unit to the largest, so a larger value always means a coarser
    /// unit, e.g. SECOND (1) &lt; HOUR (3).
    /// </summary>
    public enum TIME_TYPE
    {
        MILLI_SECOND = 0,
        SECOND = 1,
        MINUTE = 2,
        HOUR = 3,
        DAY = 4,
        MONTH = 5,
        YEAR = 6
    }
    public enum FileType      //文件类型
    {
        SINGLE_FILE = 0,            //单个文件
        MUL_FILE = 1                //多个文件
    }
    public enum UnZipState
    {
        Other = -1,
        Normal = 0,
        Empty = 1,
        NotExist = 2,
        ZipEmpty = 3,
        ZipNotExist = 4,
    }
    public enum VALUE_TYPE                  //定值类型
    {
        MODUL_TYPE = 0,                     //软压板类型
        ONPFF_TYPE = 1,                     //开关型
    }
    public enum ComType                 //波形通讯方式
    {
        /// <summary>
        /// Value 2 is not assigned and NET is 3, so ComType and COMM_TYPE number the Ethernet link
        /// differently (3 versus 1).
        /// </summary>
        NO = 0,                         //通讯中断状态下
        ComPort = 1,                    //串口
        NET = 3,                        //以太网
    }
    public enum LOCATION                                 //位置类型
    {
        FIRST = 0,                        //头部
        END = 1,                          //尾部
        MID = 2                           //中部 
    }
    public enum ShowMode
    {
        MUL_PAGE = 0,     //多页模式
        ONE_PAGE = 1      //单页模式
    }
    public enum ORDER_TYPE
    {
        ORDER = 0,
        ORDER_DESC = 1
    }
    public enum MILLI_SECOND_DIV
    {
        /// <summary>
        /// 8 is the reciprocal of the 0.125 in the member name.
        /// </summary>
        ZERO_DOT_125 = 8 
    }
    public enum COMM_TYPE   //通讯方式 新增
    {
        NULL = -1,         //无法识别的类型
        COM = 0,           //串口通讯
        ETN = 1,           //以太网通讯
    }
    public enum GetFileType
    {
        GET_BY_FILE = 0,                 //文件目录召唤文件
        GET_BY_HIS = 1,                  //历史报告召唤文件
        GET_BY_REAL = 2                  //实时报告召唤文件
    }
    /// <summary>
    /// Cancel implicitly takes 9 and RecoveryData is set to 11, so 10 has no member; the lower-case
    /// names are aliases with the same numbers, e.g. project_view is 0 and undo is 11.
    /// </summary>
    public enum ImageIco
    {
        APLICATION = 0,
        ALL_Data,
        Rec,
        Delte_Data,
        Query,
        FileCfg,
        Group,
        File,
        FilePath,
        Cancel,
        RecoveryData = 11,
        // 导航树用的名称：各取图标列表中同一序号的图标
        project_view = APLICATION, data = ALL_Data, repository_view = Rec, delete = Delte_Data, report = Query,
        SQLsearch = FileCfg, repository_step = Group, file = File, master_view = Cancel, undo = RecoveryData,
    }
    public enum CHECK_STATE
    {
        U_ENABLE = -1,         //该框勾选框不可用
        NOT_CHECK = 0,        //该行该条目未被选中   
        CHECK = 1,            //该行该条目被选中
    }

    public enum MulYCount
    {
        /// <summary>
        /// Each value equals its pane count, so casting to int gives the number of panes directly.
        /// </summary>
        onePane = 1,
        TwoPane = 2,
        ThreePane = 3,
        FourPane = 4,
        FivePane = 5,
        SixPane = 6
    }

    public enum ShowStyle
    {
        TAG = 0,          //显示描述名称
        UNIT = 1,     //显示机组号
        DESC = 2,         //显示描述
        DEF = 3           //显示通道名
    }

    /// <summary>
    /// ChartType numbers the two multi-channel members the other way round (H_MUL_Y is 2 and
    /// V_MUL_Y is 3 there), so a plain numeric cast between the two enums swaps horizontal and
    /// vertical.
    /// </summary>
    public enum CurveShowMode
    {
        SINGLE_Y = 1,       // 单Y模式 (先前的显示模式)
        V_MUL_Y = 2,        // 垂直多通道模式
        H_MUL_Y = 3         // 水平多通道模式
    }

    public enum ViewCurveState
    {
        TEMP = 0,        //临时状态
        LEFT_Q = 1,      //左一次瞬时值状态
        RIGHT_Q = 2,     //右一次瞬时值状态
        /// <summary>
        /// These aliases share values with the states above, so Default == TEMP == 0 and NextPage
        /// == RIGHT_Q == 2.
        /// </summary>
        Default = TEMP, PrevPage = LEFT_Q, NextPage = RIGHT_Q,   //翻页：本页、上一页、下一页
    }
    public enum ChartType             //图表类型
    {
        SINGLE_Y = 1,  //单Y模式 (先前的显示模式)
        H_MUL_Y = 2,   //水平多通道模式
        V_MUL_Y = 3,
    }
    public enum ReadState  //读取状态
    {
        BREAK = -1,            //读取终端打断状态 
        START_READ = 0,        //开始读取
        READ_COMPLETE = 1,     //读取完成
    }
    public enum SHOW_STATE
    {
        NOT_SHOW = 0,     //没有显示子项图元表信息
        SHOW = 1,         //显示了子项图元标信息
    }
    public enum DATA_TYPE   //数据类型 新增
    {
        INTER = 0,       //整数类型
    }

}
