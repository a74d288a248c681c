/*
 * Reads and writes employee accounts, their per-user area links and their login settings by
 * calling MySQL stored procedures through the DbHelperMySQL helper, behind the
 * IEmploymentsSqlHandle interface. Each method builds its own MySqlParameter array whose order and
 * names must match the procedure, fills it, makes one helper call, and returns the raw DataSet or
 * turns the reply into a bool, int or string. Replies are read in three ways: comparing the
 * helper's return value to 1, reading the first cell of the first result table, and reading an
 * output parameter. GetModel is the only method that copies a result row field by field into an
 * Employments model. No state is kept between calls.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using IDAL.userInfoSetting;
using PMS.DBUtility;//Please add references
namespace MySqlDAL.userInfoSetting
{
	/// <summary>
	/// 数据访问类:Employments
	/// </summary>
	public class EmploymentsSqlHandle : IEmploymentsSqlHandle
	{
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string uCode)
		{
            // count goes in by reference and is never read back. The result is true only when the
            // helper returns exactly 1, so any other value, including 0 or 2, gives false.
            int count=2; //Please set the default value
            string procedureName = "Employments_Exists_Li";
            MySqlParameter[] parameters = { new MySqlParameter("ruCode", MySqlDbType.VarChar,50) };
            parameters[0].Value = uCode;
            if (DbHelperMySQL.RunProcedureC(procedureName, ref count, parameters) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
		}

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool ExistsLogin(string uCode)
        {
            int count = 2; //Please set the default value
            // This has the same shape as Exists; only the procedure called is different.
            string procedureName = "Employments_GetListExist_LY";
            MySqlParameter[] parameters = { new MySqlParameter("ruCode", MySqlDbType.VarChar, 50) };
            parameters[0].Value = uCode;
            if (DbHelperMySQL.RunProcedureC(procedureName, ref count, parameters) == 1)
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
		public int Add(PMS.Model.userInfoSetting.Employments model)
		{
            int result = 0;
            string procedureName = "Employments_ADD_C_WJ";
            // There are ten inputs in a fixed order, and the assignments below fill them by index,
            // so adding or reordering a parameter means changing both lists together.
            MySqlParameter[] parameters = { new MySqlParameter("ruRole_id",MySqlDbType.Int32),
                                          new MySqlParameter("ruCode", MySqlDbType.VarChar,50),
                                          new MySqlParameter("ruName", MySqlDbType.VarChar,50),
                                          new MySqlParameter("ruPwd", MySqlDbType.VarChar,20),
                                          new MySqlParameter("ruPhoto", MySqlDbType.VarChar,100),
                                          new MySqlParameter("ruStatus",MySqlDbType.Int32),
                                        new MySqlParameter("ruAreaType",MySqlDbType.Int32),
                                        new MySqlParameter("risAdmin",MySqlDbType.Int32),
                                        new MySqlParameter("rRoleID", MySqlDbType.VarChar,50),
                                        new MySqlParameter("rParkID",MySqlDbType.VarChar,45)
             };
            parameters[0].Value = model.uRole_id;
            parameters[1].Value = model.uCode;
            parameters[2].Value = model.uName;
            parameters[3].Value = model.uPwd;
            parameters[4].Value = model.uPhoto;
            parameters[5].Value = model.uStatus;
            parameters[6].Value = model.uAreaType;
            parameters[7].Value = model.isAdmin;
            parameters[8].Value = model.RoleID;
            parameters[9].Value = model.ParkID;
            // The outcome comes from the first cell of the first result table: the text "0" maps
            // to 0 and any other text maps to 1, overwriting whatever count the helper left in
            // result. A reply with no table or no row makes the indexing throw.
            DataSet ds= DbHelperMySQL.RunProcedureSW(procedureName, ref result, parameters);
            if(ds.Tables[0].Rows[0][0].ToString()=="0")
            {
                result = 0;
            }
            else
            {
                result = 1;
            }
            return result;
		}

        /// <summary>
        /// 登录页面增加一条数据
        /// </summary>
        public int AddLogin(string uCode, string uPwd, int IsMemory)
        {
            int count = 2; //Please set the default value
            string procedureName = "Employments_GetListAdd_LY";
            MySqlParameter[] parameters = { new MySqlParameter("ruCode", MySqlDbType.VarChar,10),
                                          new MySqlParameter("ruPwd", MySqlDbType.VarChar,20),
                                          new MySqlParameter("rIsMemory", MySqlDbType.Int32)
             };
            parameters[0].Value = uCode;
            parameters[1].Value = uPwd;
            parameters[2].Value = IsMemory;
            // The helper's value is returned without mapping, so callers see whatever count it
            // reports rather than a 0/1 flag.
            return DbHelperMySQL.RunProcedure(procedureName, ref count, parameters);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PMS.Model.userInfoSetting.Employments model)
		{
            int count = 2; //Please set the default value
            string procedureName = "Employments_Update_C_WJ";
            MySqlParameter[] parameters = { new MySqlParameter("ruRole_id",MySqlDbType.Int32),
                                          new MySqlParameter("ruCode", MySqlDbType.VarChar,50),
                                          new MySqlParameter("ruName", MySqlDbType.VarChar,50),
                                          new MySqlParameter("ruPwd", MySqlDbType.VarChar,20),
                                          new MySqlParameter("ruPhoto", MySqlDbType.VarChar,100),
                                          new MySqlParameter("ruStatus",MySqlDbType.Int32),
                                        new MySqlParameter("ruAreaType",MySqlDbType.Int32),
                                        new MySqlParameter("risAdmin",MySqlDbType.Int32),
                                        new MySqlParameter("rRoleID", MySqlDbType.VarChar,50),
                                        new MySqlParameter("rParkID",MySqlDbType.VarChar,45)
             };
            parameters[0].Value = model.uRole_id;
            parameters[1].Value = model.uCode;
            parameters[2].Value = model.uName;
            parameters[3].Value = model.uPwd;
            parameters[4].Value = model.uPhoto;
            parameters[5].Value = model.uStatus;
            parameters[6].Value = model.uAreaType;
            parameters[7].Value = model.isAdmin;
            parameters[8].Value = model.RoleID;
            parameters[9].Value = model.ParkID;
            // This uses the same parameter layout as Add, but success is judged by the helper
            // returning exactly 1 rather than by a first-cell check.
            if (DbHelperMySQL.RunProcedure(procedureName, ref count, parameters) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 登录页面更新一条数据
        /// </summary>
        public bool UpdateLogin(string uCode, string uPwd,int IsMemory)
        {
            int count = 2; //Please set the default value
            string procedureName = "Employments_GetListUpdate_LY";
            MySqlParameter[] parameters = { new MySqlParameter("ruCode", MySqlDbType.VarChar,50),
                                          new MySqlParameter("ruPwd", MySqlDbType.VarChar,20),
                                          new MySqlParameter("rIsMemory", MySqlDbType.Int32)
             };
            parameters[0].Value = uCode;
            parameters[1].Value = uPwd;
            parameters[2].Value = IsMemory;
            // As in Update, only a helper return of exactly 1 gives true.
            if (DbHelperMySQL.RunProcedure(procedureName, ref count, parameters) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(string uCode)
		{
            int result = 0;
            string procedureName = "Employments_Delete_Li";
            MySqlParameter[] parameters ={
                 new MySqlParameter("ruCode", MySqlDbType.VarChar,50)
            };
            parameters[0].Value = uCode;
            // This uses the same first-cell mapping as Add: "0" becomes 0, and any other text
            // becomes 1.
            DataSet ds = DbHelperMySQL.RunProcedureSW(procedureName, ref result, parameters);
            if (ds.Tables[0].Rows[0][0].ToString()=="0")
            {
                result = 0;
            }
            else
            {
                result = 1;
            }
            return result;
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList()
		{
            // null is passed instead of a parameter array, as GetListLogin also does, and the
            // DataSet is handed back unprocessed.
            return DbHelperMySQL.RunProcedure("Employments_GetList_Li", null, "Employments");
		}

        /// <summary>
        /// 登录页面获得数据列表
        /// </summary>
        public DataSet GetListLogin()
        {
            return DbHelperMySQL.RunProcedure("Employments_GetListName_LY", null, "EmploymentsuName");
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PMS.Model.userInfoSetting.Employments GetModel(string uCode)
		{
            string procedureName = "Employments_GetModel_Li";
            DataSet ds;
            MySqlParameter[] parameters ={
                 new MySqlParameter("ruCode", MySqlDbType.VarChar)
            };
            parameters[0].Value = uCode;
            // A null DataSet or an empty first table leads to a null return. The null test comes
            // first, so Tables is not touched when ds is null.
            ds = DbHelperMySQL.RunProcedure(procedureName, parameters, "ds");
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                PMS.Model.userInfoSetting.Employments model = new PMS.Model.userInfoSetting.Employments();
                // Numeric columns are parsed only when their text is non-empty. A DBNull cell
                // prints as an empty string, so a NULL isAdmin leaves the model's default in
                // place, while non-numeric text makes int.Parse throw.
                if (ds.Tables[0].Rows[0]["isAdmin"].ToString() != "")
                {
                    model.isAdmin = int.Parse(ds.Tables[0].Rows[0]["isAdmin"].ToString());
                }
                // These six columns are read without a check, so the procedure's result must
                // contain uCode, uName, uPwd, uPhoto, roleName and pmtName, or the column lookup
                // throws.
                model.uCode = ds.Tables[0].Rows[0]["uCode"].ToString();
                model.uName = ds.Tables[0].Rows[0]["uName"].ToString();
                model.uPwd = ds.Tables[0].Rows[0]["uPwd"].ToString();
                model.uPhoto = ds.Tables[0].Rows[0]["uPhoto"].ToString();
                model.RoleName = ds.Tables[0].Rows[0]["roleName"].ToString();
                model.PmtName = ds.Tables[0].Rows[0]["pmtName"].ToString();
                if (ds.Tables[0].Rows[0]["uStatus"].ToString() != "")
                {
                    model.uStatus = int.Parse(ds.Tables[0].Rows[0]["uStatus"].ToString());
                }
                if (ds.Tables[0].Rows[0]["uAreaType"].ToString() != "")
                {
                    model.uAreaType = int.Parse(ds.Tables[0].Rows[0]["uAreaType"].ToString());
                }
                if (ds.Tables[0].Rows[0]["uRole_id"].ToString() != "")
                {
                    model.uRole_id = int.Parse(ds.Tables[0].Rows[0]["uRole_id"].ToString());
                }
                // RoleID, token, devId and parkingId are optional: each is copied only when the
                // result has that column, and parkingId is stored in ParkID.
                if (ds.Tables[0].Columns.Contains("RoleID"))
                {
                    model.RoleID = ds.Tables[0].Rows[0]["RoleID"].ToString();
                }
                if (ds.Tables[0].Columns.Contains("token"))
                {
                    model.token= ds.Tables[0].Rows[0]["token"].ToString();
                }
                if (ds.Tables[0].Columns.Contains("devId"))
                {
                    model.devId = ds.Tables[0].Rows[0]["devId"].ToString();
                }
                if (ds.Tables[0].Columns.Contains("parkingId"))
                {
                    model.ParkID = ds.Tables[0].Rows[0]["parkingId"].ToString();
                }
                return model;
            }
            else
            {
                return null;
            }
		}

        /// <summary>
        /// 设置用户数据权限
        /// </summary>
        public int AddAreaConn(string uCode, int areaKd1_id)
        {
            int count = 2; //Please set the default value
            string procedureName = "UserToArea_ADD_Li";
            MySqlParameter[] parameters = { new MySqlParameter("rid", MySqlDbType.Int32),
                                          new MySqlParameter("ruCode", MySqlDbType.VarChar,50),
                                          new MySqlParameter("rareaKd1_Id", MySqlDbType.Int32)
             };
            // rid is marked as an output, but its value is never read; the method returns the
            // helper's own count.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = uCode;
            parameters[2].Value = areaKd1_id;
            return DbHelperMySQL.RunProcedure(procedureName, ref count, parameters);
        }

        /// <summary>
        /// 删除用户数据权限
        /// </summary>
        public int DeleteAreaConn(string uCode, string areaKd1_Name)
        {
            int count = 2; //Please set the default value
            string procedureName = "UserToArea_Delete_Li";
            MySqlParameter[] parameters = { new MySqlParameter("ruCode", MySqlDbType.VarChar,10),
                                          new MySqlParameter("rareaKd1_Name", MySqlDbType.VarChar,10)
             };
            parameters[0].Value = uCode;
            parameters[1].Value = areaKd1_Name;
            // Both inputs are matched by name, not by id, and the helper's count is returned
            // unchanged.
            return DbHelperMySQL.RunProcedure(procedureName, ref count, parameters);
        }

        /// <summary>
        /// 获得单个用户的数据权限列表
        /// </summary>
        public DataSet GetAreaConnList(string uCode)
        {
            string procedureName = "UserToArea_GetList_Li";
            MySqlParameter[] parameters ={
                 new MySqlParameter("ruCode", MySqlDbType.VarChar,10)
             };
            parameters[0].Value = uCode;
            // The DataSet comes back raw; reading and interpreting its rows is left to the caller.
            return DbHelperMySQL.RunProcedure(procedureName, parameters, "UserToArea");
        }

        /// <summary>
        /// 登录页面获取密码
        /// </summary>
        public DataSet GetUserPwd(string uCode)
        {
            string procedureName = "Employments_GetListPswd_LY";
            MySqlParameter[] parameters ={
                 new MySqlParameter("ruCode", MySqlDbType.VarChar,10)
             };
            parameters[0].Value = uCode;
            // This works like GetAreaConnList: the raw DataSet is returned, and the caller picks
            // the wanted field out of its rows.
            return DbHelperMySQL.RunProcedure(procedureName, parameters, "UserPwd");
        }

        /// <summary>
        /// 登录页面获取是否记住密码
        /// </summary>
        public DataSet GetUserIsMemery(string uCode)
        {
            string procedureName = "Employments_GetListIsMemery_LY";
            MySqlParameter[] parameters ={
                 new MySqlParameter("ruCode", MySqlDbType.VarChar,10)
             };
            parameters[0].Value = uCode;
            // Same raw-DataSet pattern; no row or column is checked here, so an unknown uCode
            // simply yields whatever empty result the procedure returns.
            return DbHelperMySQL.RunProcedure(procedureName, parameters, "UserIsMemery");
        }

        /// <summary>
        /// 判断用户是否有数据权限
        /// </summary>
        public bool ExistsAreaToUser(string uCode,int areaKd1_id)
        {
            int count = 2; //Please set the default value
            string procedureName = "UserToArea_ExistsAreaToUser_YS";
            MySqlParameter[] parameters = { new MySqlParameter("ruCode", MySqlDbType.VarChar,50),
                                          new MySqlParameter("rareaKd1_Id", MySqlDbType.Int32)
             };
            parameters[0].Value = uCode;
            parameters[1].Value = areaKd1_id;
            // True only for a helper return of exactly 1; every other count gives false.
            if (DbHelperMySQL.RunProcedure(procedureName, ref count, parameters) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 更新用户密码
        /// </summary>
        public bool UpdatePwd(PMS.Model.userInfoSetting.Employments model)
        {
            int count = 2; //Please set the default value
            string procedureName = "Employments_UpdatePwd_ZZW";
            MySqlParameter[] parameters = 
                {
                new MySqlParameter("ruCode", MySqlDbType.VarChar,50),
                new MySqlParameter("ruPwd",  MySqlDbType.VarChar,20),
                };
            // _i goes up after each assignment, so the values fill parameters 0 and 1 in the order
            // written. A new parameter must be added at the same position in both the array and
            // this list.
            int _i = 0;
            parameters[_i++].Value = model.uCode;
            parameters[_i++].Value = model.uPwd;
            if (DbHelperMySQL.RunProcedure(procedureName, ref count, parameters) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        
        /// <summary>
        /// 获取员工列表
        /// </summary>
        public DataSet getPageList(string uCode, string lan)
        {
            MySqlParameter[] parameters =
                {
                 new MySqlParameter("ruCode", MySqlDbType.VarChar,20),
                new MySqlParameter("rlan",  MySqlDbType.VarChar,20),
                };
            int _i = 0;
            // uCode and lan fill ruCode and rlan by position through the running index, and the
            // DataSet is returned without processing.
            parameters[_i++].Value = uCode;
            parameters[_i++].Value = lan;
            return DbHelperMySQL.RunProcedure("employments_GetList_ZZW", parameters,"employments");
        }

        /// <summary>
        /// 获取APP功能权限列表
        /// </summary>
        public DataSet getWebFunctionPowerList()
        {
            // An empty array is passed rather than null, so the procedure is called with no
            // arguments.
            MySqlParameter[] parameters ={ };
            return DbHelperMySQL.RunProcedure("WebFunctionPower_GetList_ZZW", parameters, "WebFunctionPower");
        }

        /// <summary>
        /// 登录系统
        /// </summary>
        public string UpdateToken(string uCode, string ParkingAreaID)
        {
            MySqlParameter[] p =
			{
				new MySqlParameter("rtoken",MySqlDbType.VarChar,50),
				new MySqlParameter("ruCode", MySqlDbType.VarChar),
				new MySqlParameter("rdevId", MySqlDbType.VarChar)
			 };
            // rtoken is an output that the procedure fills, and ParkingAreaID is sent as rdevId.
            p[0].Direction = ParameterDirection.Output;
            p[1].Value = uCode;
            p[2].Value = ParkingAreaID;
            string procedureName = "Employments_UpdateUpdateToken_ZJD";
            int result = 0;
            // The token is returned only when the helper reports exactly 1 and the output holds a
            // value; a DBNull output prints as an empty string. Any other count falls through to
            // the empty string at the end, so an empty return covers both cases.
            if (DbHelperMySQL.RunProcedure(procedureName, ref result, p) == 1)
            {
                if (p[0] != null && p[0].Value != null)
                {
                    return p[0].Value.ToString();
                }
            }
            return "";
        }
    }
}
