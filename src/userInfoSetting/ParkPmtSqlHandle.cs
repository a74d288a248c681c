/*
 * Data access for ParkPmt rows and the web permission tables through DbHelperMySQL, mostly by
 * stored procedures whose parameters are filled by position. Each procedure call returns an int
 * that the methods translate: Exists, Update and the AddWeb methods treat 1 as success, while Add
 * and Delete return 0 or 1 codes of their own. The three Get methods read whole permission tables
 * and return their first DataTable. The three Add methods insert one DataRow each, reading its
 * values by column name.
 */
using System;
using System.Data;

namespace MySqlDAL.userInfoSetting
{
    /// <summary>
    /// 数据访问类:ParkPmt
    /// </summary>
    public class ParkPmtSqlHandle : IDAL.userInfoSetting.IParkPmtSqlHandle
    {
        public ParkPmtSqlHandle()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string name)
        {
            int _value = 0;
            MySql.Data.MySqlClient.MySqlParameter[] para = new MySql.Data.MySqlClient.MySqlParameter[]{
             new MySql.Data.MySqlClient.MySqlParameter("rname",MySql.Data.MySqlClient.MySqlDbType.VarChar)
			};
            para[0].Value = name;
            // True only when RunProcedureC returns exactly 1; any other value, whether 0 or a
            // count above 1, gives false.
            if (PMS.DBUtility.DbHelperMySQL.RunProcedureC("ParkPmt_Exists_Li", out _value, para) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PMS.Model.userInfoSetting.ParkPmt model)
        {
            int i = 0;
            // rname is VarChar 10 here and in Update, but VarChar 50 in GetList.
            MySql.Data.MySqlClient.MySqlParameter[] para = new MySql.Data.MySqlClient.MySqlParameter[]{
                    new MySql.Data.MySqlClient.MySqlParameter("rid",MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("rname", MySql.Data.MySqlClient.MySqlDbType.VarChar,10)};
            // rid is marked as output, so only rname is sent in as a value.
            para[0].Direction = ParameterDirection.Output;
            para[1].Value = model.name;
            int _value = PMS.DBUtility.DbHelperMySQL.RunProcedure("ParkPmt_ADD_Li", out i, para);
            // The procedure result is inverted here: a result of 1 maps to 0 and any other result
            // maps to 1.
            if (_value == 1)
                i = 0;
            else
                i = 1;
            return i;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PMS.Model.userInfoSetting.ParkPmt model)
        {
            int i = 0;
            MySql.Data.MySqlClient.MySqlParameter[] para = new MySql.Data.MySqlClient.MySqlParameter[]{
					new MySql.Data.MySqlClient.MySqlParameter("rid",MySql.Data.MySqlClient.MySqlDbType.Int32),					new MySql.Data.MySqlClient.MySqlParameter("rname", MySql.Data.MySqlClient.MySqlDbType.VarChar,10)};
            para[0].Value = model.id;
            para[1].Value = model.name;
            int _value = PMS.DBUtility.DbHelperMySQL.RunProcedure("ParkPmt_Update_Li", out i, para);
            // True only when ParkPmt_Update_Li returns exactly 1.
            if (_value == 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int id)
        {
            int i = 0;
            MySql.Data.MySqlClient.MySqlParameter[] para = new MySql.Data.MySqlClient.MySqlParameter[]{
					new MySql.Data.MySqlClient.MySqlParameter("rid",MySql.Data.MySqlClient.MySqlDbType.Int32)
			};
            para[0].Value = id;
            // The flag is the first cell of the first row of the first result table; an empty
            // result makes Rows[0] throw.
            string flg = PMS.DBUtility.DbHelperMySQL.RunProcedureSW("ParkPmt_Delete_Li", out i, para).Tables[0].Rows[0][0].ToString();
            // A flag of "0" gives 0, and any other flag gives 1.
            if (flg == "0")
                i = 0;
            else
                i = 1;
            return i;
        }
        public int GetPmtId(string pmtName)
        {
            MySql.Data.MySqlClient.MySqlParameter[] para = new MySql.Data.MySqlClient.MySqlParameter[]{
					new MySql.Data.MySqlClient.MySqlParameter("@name",MySql.Data.MySqlClient.MySqlDbType.VarChar)
			};
            para[0].Value = pmtName;
            // Gives 0 when no row matches.
            return Convert.ToInt32(PMS.DBUtility.DbHelperMySQL.GetSingle("select id from ParkPmt where name=@name", para));
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string name)
        {
            MySql.Data.MySqlClient.MySqlParameter[] para = new MySql.Data.MySqlClient.MySqlParameter[]{
					new MySql.Data.MySqlClient.MySqlParameter("rname",MySql.Data.MySqlClient.MySqlDbType.VarChar,50)
			};
            para[0].Value = name;
            return PMS.DBUtility.DbHelperMySQL.RunProcedure("ParkPmt_GetList_Li", para, "ParkPmt");
        }

        //取得权限列表信息
        public DataTable GetWebFunctionPower()
        {
            DataSet ds = PMS.DBUtility.DbHelperMySQL.Query("select * from webfunctionpower ");
            // A null DataSet yields null; otherwise only the first table is returned.
            if (ds == null)
            {
                return null;
            }
            else
                return ds.Tables[0];
        }
        public DataTable GetWebPower_Role_Cashier()
        {
            DataSet ds = PMS.DBUtility.DbHelperMySQL.Query("select * from webpower_role ");
            // Same null handling as GetWebFunctionPower: null stays null, otherwise the first
            // table is returned.
            if (ds == null)
            {
                return null;
            }
            else
                return ds.Tables[0];
        }
        public DataTable GetWebPower_Cashier()
        {
            DataSet ds = PMS.DBUtility.DbHelperMySQL.Query("select * from webpower ");
            // Same null handling as the two methods above.
            if (ds == null)
            {
                return null;
            }
            else
                return ds.Tables[0];
        }
        //添加权限列表
        public bool AddWebFunctionPower(DataRow dataRow)
        {
            MySql.Data.MySqlClient.MySqlParameter[] para = new MySql.Data.MySqlClient.MySqlParameter[]{
					new MySql.Data.MySqlClient.MySqlParameter("rFuncID",MySql.Data.MySqlClient.MySqlDbType.VarChar,50),					
                    new MySql.Data.MySqlClient.MySqlParameter("rFuncName",MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                    new MySql.Data.MySqlClient.MySqlParameter("rFuncName_EN",MySql.Data.MySqlClient.MySqlDbType.VarChar,50)
			};
            // Each value is read by column name and turned into text with ToString, so a DBNull
            // cell is sent as an empty string, and a row missing any of these columns makes the
            // indexer throw.
            para[0].Value = dataRow["FuncID"].ToString();
            para[1].Value = dataRow["FuncName"].ToString();
            para[2].Value = dataRow["FuncName_EN"].ToString();

            int i = 0;
            // Only a return of exactly 1 counts as success.
            int _value = PMS.DBUtility.DbHelperMySQL.RunProcedure("WebFunctionPower_ADD_Tao", out i, para);

            if (_value == 1)
                return true;
            else
                return false;
        }
        //添加权限列表
        public bool AddWebPower_Role(DataRow dataRow)
        {
            // RolePages is sized 5000, while the other role fields use 50.
            MySql.Data.MySqlClient.MySqlParameter[] para = new MySql.Data.MySqlClient.MySqlParameter[]{
					new MySql.Data.MySqlClient.MySqlParameter("rRoleID",MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                    new MySql.Data.MySqlClient.MySqlParameter("rRoleName",MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                    new MySql.Data.MySqlClient.MySqlParameter("rRolePages",MySql.Data.MySqlClient.MySqlDbType.VarChar,5000),
                    new MySql.Data.MySqlClient.MySqlParameter("rStatus",MySql.Data.MySqlClient.MySqlDbType.VarChar,50)
			};
            // j walks the array in declaration order, so these assignments must stay in the same
            // order as the parameters above.
            int j = 0;
            para[j++].Value = dataRow["RoleID"].ToString();
            para[j++].Value = dataRow["RoleName"].ToString();
            para[j++].Value = dataRow["RolePages"].ToString();
            para[j++].Value = dataRow["Status"].ToString();

            int i = 0;
            int _value = PMS.DBUtility.DbHelperMySQL.RunProcedure("WebPower_Role_ADD_Tao", out i, para);

            if (_value == 1)
                return true;
            else
                return false;
        }
        //添加权限列表
        public bool AddWebPower(DataRow dataRow)
        {
            MySql.Data.MySqlClient.MySqlParameter[] para = new MySql.Data.MySqlClient.MySqlParameter[]{
					new MySql.Data.MySqlClient.MySqlParameter("rWebID",MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                    new MySql.Data.MySqlClient.MySqlParameter("rWebName",MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                    new MySql.Data.MySqlClient.MySqlParameter("rWebName_EN",MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                    new MySql.Data.MySqlClient.MySqlParameter("rUrl",MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                    new MySql.Data.MySqlClient.MySqlParameter("rKindDegree",MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                    new MySql.Data.MySqlClient.MySqlParameter("rKindNo",MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                    new MySql.Data.MySqlClient.MySqlParameter("rParentID",MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                    new MySql.Data.MySqlClient.MySqlParameter("rIsShow",MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                    new MySql.Data.MySqlClient.MySqlParameter("rLogo",MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                    new MySql.Data.MySqlClient.MySqlParameter("rMenuType",MySql.Data.MySqlClient.MySqlDbType.VarChar,50)
			};
            // As in AddWebPower_Role, j fills the ten parameters in declaration order, so a new
            // column must be added at the same position in both lists.
            int j = 0;
            para[j++].Value = dataRow["WebID"].ToString();
            para[j++].Value = dataRow["WebName"].ToString();
            para[j++].Value = dataRow["WebName_EN"].ToString();
            para[j++].Value = dataRow["Url"].ToString();
            para[j++].Value = dataRow["KindDegree"].ToString();
            para[j++].Value = dataRow["KindNo"].ToString();
            para[j++].Value = dataRow["ParentID"].ToString();
            para[j++].Value = dataRow["IsShow"].ToString();
            para[j++].Value = dataRow["Logo"].ToString();
            para[j++].Value = dataRow["MenuType"].ToString();

            int i = 0;
            // True only when WebPower_ADD_Tao returns exactly 1.
            int _value = PMS.DBUtility.DbHelperMySQL.RunProcedure("WebPower_ADD_Tao", out i, para);

            if (_value == 1)
                return true;
            else
                return false;
        }
        #endregion  BasicMethod
    }
}
