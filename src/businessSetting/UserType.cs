/*
 * Reads and writes UserType records through DbHelperSQL with SqlClient parameters. GetList builds
 * a select from a caller-supplied filter, while Exists, GetModel, Add, Update and Delete each call
 * a stored procedure. Add, Update and Delete turn the integer written back through the ref result
 * argument into a bool, and any value above zero counts as success. Exists instead tests
 * RunProcedure's return value for exactly 1. GetModel maps the first returned row onto a new
 * model, or returns null when no rows come back.
 */
using System.Data;
using System.Data.SqlClient;
using PMS.DBUtility;
namespace MySqlDAL.businessSetting {
    /// <summary>
    /// 数据访问类:UserType
    /// </summary>
    public class UserType {
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere) {
            // strWhere is appended verbatim after WHERE, so it must be a complete condition. A
            // null strWhere throws on Trim, while an empty or all-blank one selects every row.
            string strSql = "select id,UserTypeID,name,feteDay_rateId,restDay_rateId,rateId FROM UserType ";
            if (strWhere.Trim() != "") {
                strSql += " where " + strWhere;
            }
            return DbHelperSQL.Query(strSql);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string UserTypeID) {
            int result = 0;
            SqlParameter[] parameters = {
                    new SqlParameter("@UserTypeID", SqlDbType.VarChar,10)			};
            parameters[0].Value = UserTypeID;

            // Only a return value of exactly 1 counts as existing, and 0, 2 or any other value
            // gives false; the ref result is not consulted.
            if (DbHelperSQL.RunProcedure("UserType_Exists_LK", parameters, ref result) == 1) {
                return true;
            }
            else {
                return false;
            }

        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.businessSetting.UserType GetModel(string UserTypeID) {
            SqlParameter[] parameters = {
                    new SqlParameter("@UserTypeID", SqlDbType.VarChar,10)			};
            parameters[0].Value = UserTypeID;

            // The model is created before the rows are checked, but on an empty result it is
            // dropped and null is returned.
            PMS.Model.businessSetting.UserType model = new PMS.Model.businessSetting.UserType();
            DataSet ds = DbHelperSQL.RunProcedure("UserType_GetModel_WBQ", parameters, "ds");
            if (ds.Tables[0].Rows.Count > 0) {
                DataRow row = ds.Tables[0].Rows[0];
                if (row != null) {
                    // A NULL column comes back as DBNull, whose ToString is empty, so the
                    // empty-string test keeps int.Parse from failing; for example "42" becomes 42,
                    // while NULL leaves id at its default.
                    if (row["id"] != null && row["id"].ToString() != "") {
                        model.id = int.Parse(row["id"].ToString());
                    }
                    // The string columns only test for null, so a DBNull value is stored as an
                    // empty string rather than left unset.
                    if (row["UserTypeID"] != null) {
                        model.UserTypeID = row["UserTypeID"].ToString();
                    }
                    if (row["name"] != null) {
                        model.name = row["name"].ToString();
                    }
                    if (row["feteDay_rateId"] != null) {
                        model.feteDay_rateId = row["feteDay_rateId"].ToString();
                    }
                    if (row["restDay_rateId"] != null) {
                        model.restDay_rateId = row["restDay_rateId"].ToString();
                    }
                    if (row["rateId"] != null) {
                        model.rateId = row["rateId"].ToString();
                    }
                }
                return model;
            }
            else {
                return null;
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(PMS.Model.businessSetting.UserType model) {
            int result = 0;
            // No UserTypeID is sent on insert; only the name and the three rate ids go to the
            // procedure, each declared as VarChar(10).
            SqlParameter[] parameters = {
                    new SqlParameter("@name", SqlDbType.VarChar,10),
					new SqlParameter("@feteDay_rateId", SqlDbType.VarChar,10),
					new SqlParameter("@restDay_rateId", SqlDbType.VarChar,10),
                    new SqlParameter("@rateId", SqlDbType.VarChar,10)};
            parameters[0].Value = model.name;
            parameters[1].Value = model.feteDay_rateId;
            parameters[2].Value = model.restDay_rateId;
            parameters[3].Value = model.rateId;

            DbHelperSQL.RunProcedure("UserType_ADD_Kai", parameters, ref result);

            // result starts at 0 and holds whatever RunProcedure writes to it by ref, so false is
            // returned unless the call raises it above zero.
            if (result > 0) {
                return true;
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PMS.Model.businessSetting.UserType model) {
            int result = 0;
            SqlParameter[] parameters = {
                    new SqlParameter("@UserTypeID", SqlDbType.VarChar,10),
					new SqlParameter("@name", SqlDbType.VarChar,10),
					new SqlParameter("@feteDay_rateId", SqlDbType.VarChar,10),
					new SqlParameter("@restDay_rateId", SqlDbType.VarChar,10),
                    new SqlParameter("@rateId", SqlDbType.VarChar,10)};
            // Unlike Add, Update sends UserTypeID first, so every other value sits one index later
            // than in Add.
            parameters[0].Value = model.UserTypeID;
            parameters[1].Value = model.name;
            parameters[2].Value = model.feteDay_rateId;
            parameters[3].Value = model.restDay_rateId;
            parameters[4].Value = model.rateId;

            DbHelperSQL.RunProcedure("UserType_Update_Kai", parameters, ref result);
            if (result > 0) {
                return true;
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string UserTypeID) {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@UserTypeID", SqlDbType.VarChar,10)			};
            parameters[0].Value = UserTypeID;

            // Delete uses the same result-above-zero rule as Add and Update.
            DbHelperSQL.RunProcedure("UserType_Delete_WBQ", parameters, ref result);
            if (result > 0) {
                return true;
            }
            else {
                return false;
            }
        }


    }
}
