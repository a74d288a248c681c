/*
 * Maps VIPCdBscInfo records, keyed by cdId, to MySQL stored procedures through DbHelperMySQL,
 * implementing IVIPCdBscInfo. Each method fills an array of MySqlParameter objects in a fixed
 * order, runs one procedure and turns its outcome into the method's result. Success is read three
 * ways: Exists and UpdateVIPCdStatus compare the helper's return value with 1, Add hands that
 * return value straight to its caller, and Update and Delete test whether the ref result rose
 * above zero. GetModel and GetList run procedures that return a DataSet, and GetModel copies only
 * non-empty columns of the first row into a new model.
 */
using System.Data;
using MySql.Data.MySqlClient;
using IDAL.businessSetting;
using PMS.DBUtility;
using PMS.Model.businessSetting;

namespace MySqlDAL.businessSetting {
    /// <summary>
    /// VIPCdBscInfo
    /// </summary>
    public class VIPCdBscInfo : IVIPCdBscInfo {
        public VIPCdBscInfo() {
        }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="cdId"></param>
        /// <returns></returns>
        public bool Exists(string cdId) {
            int result = 0;
            MySqlParameter[] para =
                {
                    new MySqlParameter("rcdId", MySqlDbType.VarChar,50)
                 };
            para[0].Value = cdId;

            // Exists goes through RunProcedureC rather than RunProcedure, and only a return value
            // of exactly 1 means the card exists.
            if (DbHelperMySQL.RunProcedureC("VIPCdBscInfo_Exists_Kai", ref result, para) == 1) {
                return true;
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// 添加一条数据
        /// </summary>
        /// <returns>int</returns>
        public int Add(PMS.Model.businessSetting.VIPCdBscInfo model) {
            // Add's return value is the helper's own return value, not result.
            int result = 0;
            MySqlParameter[] para =
                {
                    new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
                    new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
                    new MySqlParameter("rcdStatus", MySqlDbType.VarChar,50),
                    new MySqlParameter("rMsg1", MySqlDbType.VarChar,50),
                    new MySqlParameter("rMsg2", MySqlDbType.VarChar,50),
                 };

            // Update sends the same five values in the same order, so both procedures receive
            // matching parameter lists.
            para[0].Value = model.cdId;
            para[1].Value = model.cdCode;
            para[2].Value = model.cdStatus;
            para[3].Value = model.Msg1;
            para[4].Value = model.Msg2;
            return DbHelperMySQL.RunProcedure("VIPCdBscInfo_ADD_Kai", ref result, para);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <returns></returns>
        public bool Update(PMS.Model.businessSetting.VIPCdBscInfo model) {
            int result = 0;
            MySqlParameter[] para =
                {
                    new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
                    new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
                    new MySqlParameter("rcdStatus", MySqlDbType.VarChar,50),
                    new MySqlParameter("rMsg1", MySqlDbType.VarChar,50),
                    new MySqlParameter("rMsg2", MySqlDbType.VarChar,50),
                 };

            para[0].Value = model.cdId;
            para[1].Value = model.cdCode;
            para[2].Value = model.cdStatus;
            para[3].Value = model.Msg1;
            para[4].Value = model.Msg2;
            DbHelperMySQL.RunProcedure("VIPCdBscInfo_Update_Kai", ref result, para);

            // result starts at 0, so Update reports false unless the helper raises it above zero
            // through ref.
            if (result > 0) {
                return true;
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public bool Delete(string cdId) {
            int result = 0;
            MySqlParameter[] para = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50)};
            para[0].Value = cdId;

            DbHelperMySQL.RunProcedure("VIPCdBscInfo_Delete_Kai", ref result, para);
            // Delete follows the same rule: a result of 1 gives true, and 0 gives false.
            if (result > 0) {
                return true;
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// 根据实体类查询
        /// </summary>
        public PMS.Model.businessSetting.VIPCdBscInfo GetModel(string cdId) {
            MySqlParameter[] para = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50)};
            para[0].Value = cdId;

            PMS.Model.businessSetting.VIPCdBscInfo model = new PMS.Model.businessSetting.VIPCdBscInfo();
            DataSet ds = DbHelperMySQL.RunProcedure("VIPCdBscInfo_GetModel_Kai", para, "ds");
            // Each column is copied only when it is neither null nor empty text. A DBNull column
            // has an empty ToString, so it leaves that model field at its default value.
            if (ds.Tables[0].Rows.Count > 0) {
                if (ds.Tables[0].Rows[0]["cdId"] != null && ds.Tables[0].Rows[0]["cdId"].ToString() != "") {
                    model.cdId = ds.Tables[0].Rows[0]["cdId"].ToString();
                }
                if (ds.Tables[0].Rows[0]["cdCode"] != null && ds.Tables[0].Rows[0]["cdCode"].ToString() != "") {
                    model.cdCode = ds.Tables[0].Rows[0]["cdCode"].ToString();
                }
                if (ds.Tables[0].Rows[0]["cdStatus"] != null && ds.Tables[0].Rows[0]["cdStatus"].ToString() != "") {
                    model.cdStatus = ds.Tables[0].Rows[0]["cdStatus"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Msg1"] != null && ds.Tables[0].Rows[0]["Msg1"].ToString() != "") {
                    model.Msg1 = ds.Tables[0].Rows[0]["Msg1"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Msg2"] != null && ds.Tables[0].Rows[0]["Msg2"].ToString() != "") {
                    model.Msg2 = ds.Tables[0].Rows[0]["Msg2"].ToString();
                }

                // The model is returned only when at least one row came back, and any rows after
                // the first are ignored.
                return model;
            }
            else {
                return null;
            }
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        public DataSet GetList() {
            // Casting null to IDataParameter[] gives the argument a type, so the call binds to the
            // overload that takes a parameter array.
            return DbHelperMySQL.RunProcedure("VIPCdBscInfo_GetList_Kai", (IDataParameter[])null, "VIPCdBscInfo");

        }


        #endregion  BasicMethod
        #region  ExtensionMethod
        /// <summary>
        /// 修改卡状态
        /// </summary>
        public bool UpdateVIPCdStatus(string cdId, string status) {
            int result = 0;
            MySqlParameter[] para =
                {
                    new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
                    new MySqlParameter("rstatus", MySqlDbType.VarChar,10)
                 };

            // status is declared VarChar(10), shorter than the 50 characters declared for cdStatus
            // in Add and Update.
            para[0].Value = cdId;
            para[1].Value = status;
            // Success means the helper returned exactly 1; result is not read.
            return DbHelperMySQL.RunProcedure("VIPCdBscInfo_UpdateCdStatus_Kai", ref result, para) == 1;
        }
        #endregion  ExtensionMethod
    }
}
