/*
 * Adds a concrete data-access class for each base class in Dal.Base.HisCfg; each one passes its
 * connection type to its base, and two of them add queries. The baud-rate class looks up a TypeId
 * by rate and reads a language-filtered list through a data reader. The COM-port class looks up a
 * TypeId by port name, counts matches to test whether a port exists, and reads the largest TypeId.
 * Every added query runs through the base ExecuteScalar or ExecuteReader with the caller's
 * connection string. OleDb binds parameters by position, so each parameter array must follow the
 * placeholder order in its SQL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;

namespace Dal.HisCfg
{
    public class DalAppPath : Dal.Base.HisCfg.DalAppPath
    {
        /// <summary>
        /// Passes the connection type straight to the base class; the parameterless constructor
        /// relies on the base class's own parameterless constructor.
        /// </summary>
        public DalAppPath(Dal.Base.ESqlConnType eSqlConnType)
            : base(eSqlConnType) { }
        public DalAppPath() { }
    }

    public class DalBaudRateType : Dal.Base.HisCfg.DalBaudRateType
    {
        public DalBaudRateType(Dal.Base.ESqlConnType eSqlConnType)
            : base(eSqlConnType) { }
        public DalBaudRateType() { }

        /// <summary>获取比特率ID</summary>
        /// <return>比特率ID</return> 
        public int GetBaudRateTypeTypeId(string Constr, int ComString)
        {
           // BaudRateName is bound as an Integer, so the caller's rate number, for example 9600,
           // is compared as a number, not as text.
           string SQLString = "select TypeId from BaudRateType where BaudRateName=@BaudRateName";

           System.Data.OleDb.OleDbParameter[] parameters = {
				        new System.Data.OleDb.OleDbParameter("@BaudRateName", System.Data.OleDb.OleDbType.Integer)};
                parameters[0].Value = ComString;

                // Convert.ToInt16 turns a null scalar into 0 and throws OverflowException for a
                // TypeId outside -32768..32767; the short then widens to the int return type.
                return Convert.ToInt16(ExecuteScalar(Constr, SQLString, Base.DB.ReadAndWrite, parameters));
        }

        //通过语言信息获取比特率集合
        public virtual List<Model.DB.HisCfg.ModBaudRateType> GetListByLanguage(string sqlConn, int LanguageType)
        {
            List<Model.DB.HisCfg.ModBaudRateType> list = new List<Model.DB.HisCfg.ModBaudRateType>();

            // Rows are ordered by TypeId, and the list keeps that order.
            string sql = "select * from BaudRateType where [LanguageId]=@LanguageId order by TypeId";
            OleDbParameter[] parameters = new OleDbParameter[]{
                    new OleDbParameter("@LanguageId",OleDbType.Integer)
                                   };
            parameters[0].Value = LanguageType;

            using (OleDbDataReader dataRead = ExecuteReader(sqlConn, sql, parameters))
            {
                Model.DB.HisCfg.ModBaudRateType model = null;
                while (dataRead.Read())
                {
                    model = new Model.DB.HisCfg.ModBaudRateType();
                    // Each numeric column is parsed only when it is not DBNull, so a NULL leaves
                    // the model's default; non-numeric text would make int.Parse throw.
                    if (dataRead["Id"] != DBNull.Value)
                    {
                        model.Id = int.Parse(dataRead["Id"].ToString());
                    }
                    if (dataRead["LanguageId"] != DBNull.Value)
                    {
                        model.LanguageId = int.Parse(dataRead["LanguageId"].ToString());
                    }
                    if (dataRead["TypeId"] != DBNull.Value)
                    {
                        model.TypeId = int.Parse(dataRead["TypeId"].ToString());
                    }
                    // BaudRateName has no DBNull check; DBNull.ToString() gives an empty string.
                    model.BaudRateName = dataRead["BaudRateName"].ToString();
                    list.Add(model);
                }
                dataRead.Close();
            }

            return list;
        }
    }

    public class DalCodeFormType : Dal.Base.HisCfg.DalCodeFormType
    {
        public DalCodeFormType(Dal.Base.ESqlConnType eSqlConnType)
            : base(eSqlConnType) { }
        public DalCodeFormType() { }
    }
    public class DalCoInfo : Dal.Base.HisCfg.DalCoInfo
    {
        public DalCoInfo(Dal.Base.ESqlConnType eSqlConnType)
            : base(eSqlConnType) { }
        public DalCoInfo() { }
    }
    public class DalCommParaType : Dal.Base.HisCfg.DalCommParaType
    {
        public DalCommParaType(Dal.Base.ESqlConnType eSqlConnType)
            : base(eSqlConnType) { }
        public DalCommParaType() { }
    }
    public class DalCommPortNoType : Dal.Base.HisCfg.DalCommPortNoType
    {
        public DalCommPortNoType(Dal.Base.ESqlConnType eSqlConnType)
            : base(eSqlConnType) { }
        public DalCommPortNoType() { }

        /// <summary>获取通讯端口号ID</summary>
        /// <return>通讯端口号ID</return> 
        public int GetCommPortNoTypeId(string Constr, string BaudRateName)
        {
           string SQLString = "select TypeId from CommPortNoType where CommPortNoName=@CommPortNoName";

           System.Data.OleDb.OleDbParameter[] parameters = {
				        new System.Data.OleDb.OleDbParameter("@CommPortNoName", System.Data.OleDb.OleDbType.VarChar)};
                parameters[0].Value = BaudRateName;

             // The direct cast needs the scalar to be a boxed Int32, so it succeeds only for a
             // port name that has a row; isExistCom answers whether such a row exists.
             return (int)ExecuteScalar(Constr, SQLString, Base.DB.ReadAndWrite, parameters);
        }

        //判断COM口是否为存在
        public bool isExistCom(string Constr, string BaudRateName)
        {
             string SQLString = "select count(*) from CommPortNoType where CommPortNoName=@CommPortNoName";

            OleDbParameter[] parameters = {
				        new OleDbParameter("@CommPortNoName", OleDbType.VarChar)
                                   };
                parameters[0].Value = BaudRateName;

             // The COUNT(*) result is cast straight to int; any count above zero means the port
             // exists, including when the name appears more than once.
             if ((int)ExecuteScalar(Constr, SQLString, Base.DB.ReadAndWrite, parameters) > 0)
             {
                 return true;
             }
             else
             {
                 return false;
             }
        }

        //获取COM口类型最大值
        public int  GetMaxComTypeId(string Constr)
        {
            // MAX over an empty table yields no number, so the cast below needs at least one row
            // in CommPortNoType.
            string sql = "select Max(TypeId) from CommPortNoType";
            return (int)this.ExecuteScalar(Constr, sql, Base.DB.ReadAndWrite);
        }
    }
    public class DalCommRednyType : Dal.Base.HisCfg.DalCommRednyType
    {
        public DalCommRednyType(Dal.Base.ESqlConnType eSqlConnType)
            : base(eSqlConnType) { }
        public DalCommRednyType() { }
    }
    public class DalDataBitsType : Dal.Base.HisCfg.DalDataBitsType
    {
        public DalDataBitsType(Dal.Base.ESqlConnType eSqlConnType)
            : base(eSqlConnType) { }
        public DalDataBitsType() { }
    }
    public class DalDataFormType : Dal.Base.HisCfg.DalDataFormType
    {
        public DalDataFormType(Dal.Base.ESqlConnType eSqlConnType)
            : base(eSqlConnType) { }
        public DalDataFormType() { }
    }
    public class DalFaceTimeType : Dal.Base.HisCfg.DalFaceTimeType
    {
        public DalFaceTimeType(Dal.Base.ESqlConnType eSqlConnType)
            : base(eSqlConnType) { }
        public DalFaceTimeType() { }
    }
    public class DalFileGetType : Dal.Base.HisCfg.DalFileGetType
    {
        public DalFileGetType(Dal.Base.ESqlConnType eSqlConnType)
            : base(eSqlConnType) { }
        public DalFileGetType() { }
    }
}
