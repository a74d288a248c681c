/*
 * Reads and writes AddMonCdBscInfo records, which are keyed by the string cdId, mostly through
 * stored procedures and partly through SQL built in code. Each method fills a fresh MySqlParameter
 * array, hands it to DbHelperMySQL and turns the helper's answer into the int, bool, model or
 * DataSet the interface expects. The class keeps no state, so calls are independent and can come
 * in any order. The methods read success signals in different ways: some compare the helper's
 * return value to 1, Update reads the first cell of a returned DataSet, and Delete reports a
 * helper result of 0 as 1. GetModel turns one returned row into a model and returns null when
 * nothing is found and when an exception occurs.
 */
using System;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using PMS.DBUtility;
using IDAL.businessSetting;
using Common;
namespace MySqlDAL.businessSetting
{
    public class AddMonCdBscInfoSqlHandle : IAddMonCdBscInfoSqlHandle
    {
        public AddMonCdBscInfoSqlHandle()
        { }
        #region  BasicMethod

        /// <summary>
        /// Both cdId and cdCode go to the procedure. The answer is true only when RunProcedureC
        /// returns exactly 1, so 0, 2 or any other count gives false; the ref result is filled but
        /// never read.
        /// </summary>
        public bool Exists(string cdId, string cdCode)
        {
            int result = 0;
            // The parameter names must match the stored procedure's parameter names, because the
            // helper binds them by name.
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),new MySqlParameter("rcdCode", MySqlDbType.VarChar,50)};
            parameters[0].Value = cdId;
            parameters[1].Value = cdCode;

            if (DbHelperMySQL.RunProcedureC("AddMonCdBscInfo_Exists_TW", ref result, parameters) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Sends 19 values in the same order as the array. Each parameters[i] assignment below must
        /// stay aligned with the i-th array entry, or values land in the wrong procedure argument.
        /// </summary>
        public int Add(PMS.Model.businessSetting.AddMonCdBscInfo model)
        {
            int result = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
                    new MySqlParameter("rcdKdId", MySqlDbType.Int32),
					new MySqlParameter("rcdNum", MySqlDbType.VarChar,50),
					new MySqlParameter("rname", MySqlDbType.VarChar,10),
					new MySqlParameter("ruIdCdNum", MySqlDbType.VarChar,20),
					new MySqlParameter("rphone", MySqlDbType.VarChar,20),
					new MySqlParameter("ruAddr", MySqlDbType.VarChar,100),
					new MySqlParameter("rcarNum", MySqlDbType.VarChar,20),
					new MySqlParameter("rst_tm", MySqlDbType.DateTime),
					new MySqlParameter("rov_tm", MySqlDbType.DateTime),
					new MySqlParameter("rcdStatus", MySqlDbType.VarChar,10),
					new MySqlParameter("rallAddMon", MySqlDbType.Decimal,9),
					new MySqlParameter("rallPayMon", MySqlDbType.Decimal,9),
					new MySqlParameter("rleftMon", MySqlDbType.Decimal,9),
                    new MySqlParameter("rdevTag", MySqlDbType.Int32),
                    new MySqlParameter("rcarColor", MySqlDbType.VarChar,50),
                    new MySqlParameter("rcarType", MySqlDbType.VarChar,50),
                    new MySqlParameter("risOpen", MySqlDbType.Int32),
                    new MySqlParameter("rcdTag", MySqlDbType.Int32)};
            parameters[0].Value = model.cdId;
            parameters[1].Value = model.cdKdId;
            parameters[2].Value = model.cdNum;
            parameters[3].Value = model.name;
            parameters[4].Value = model.uIdCdNum;
            parameters[5].Value = model.phone;
            parameters[6].Value = model.uAddr;
            parameters[7].Value = model.carNum;
            parameters[8].Value = model.st_tm;
            parameters[9].Value = model.ov_tm;
            parameters[10].Value = model.cdStatus;
            parameters[11].Value = model.allAddMon;
            parameters[12].Value = model.allPayMon;
            parameters[13].Value = model.leftMon;
            parameters[14].Value = model.devTag;
            parameters[15].Value = model.carColor;
            parameters[16].Value = model.carType;
            parameters[17].Value = model.isOpen;
            // cdTag is sent only here. Update has no rcdTag parameter, so an existing record's
            // cdTag cannot be changed through this class.
            parameters[18].Value = model.cdTag;
            // The helper's return value is passed through unchanged, so callers interpret it
            // themselves.
            return DbHelperMySQL.RunProcedure("AddMonCdBscInfo_ADD_TW", ref result, parameters);
        }

        /// <summary>
        /// Uses the same parameters as Add except rcdTag, which gives 18 values.
        /// </summary>
        public int Update(PMS.Model.businessSetting.AddMonCdBscInfo model)
        {
            int result = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
                    new MySqlParameter("rcdKdId", MySqlDbType.Int32),
					new MySqlParameter("rcdNum", MySqlDbType.VarChar,50),
					new MySqlParameter("rname", MySqlDbType.VarChar,10),
					new MySqlParameter("ruIdCdNum", MySqlDbType.VarChar,20),
					new MySqlParameter("rphone", MySqlDbType.VarChar,20),
					new MySqlParameter("ruAddr", MySqlDbType.VarChar,100),
					new MySqlParameter("rcarNum", MySqlDbType.VarChar,20),
					new MySqlParameter("rst_tm", MySqlDbType.DateTime),
					new MySqlParameter("rov_tm", MySqlDbType.DateTime),
					new MySqlParameter("rcdStatus", MySqlDbType.VarChar,10),
					new MySqlParameter("rallAddMon", MySqlDbType.Decimal,9),
					new MySqlParameter("rallPayMon", MySqlDbType.Decimal,9),
					new MySqlParameter("rleftMon", MySqlDbType.Decimal,9),
                    new MySqlParameter("rdevTag", MySqlDbType.Int32),
                    new MySqlParameter("rcarColor", MySqlDbType.VarChar,50),
                    new MySqlParameter("rcarType", MySqlDbType.VarChar,50),
                    new MySqlParameter("risOpen", MySqlDbType.Int32)};
            parameters[0].Value = model.cdId;
            parameters[1].Value = model.cdKdId;
            parameters[2].Value = model.cdNum;
            parameters[3].Value = model.name;
            parameters[4].Value = model.uIdCdNum;
            parameters[5].Value = model.phone;
            parameters[6].Value = model.uAddr;
            parameters[7].Value = model.carNum;
            parameters[8].Value = model.st_tm;
            parameters[9].Value = model.ov_tm;
            parameters[10].Value = model.cdStatus;
            parameters[11].Value = model.allAddMon;
            parameters[12].Value = model.allPayMon;
            parameters[13].Value = model.leftMon;
            parameters[14].Value = model.devTag;
            parameters[15].Value = model.carColor;
            parameters[16].Value = model.carType;
            parameters[17].Value = model.isOpen;

            // The procedure's answer arrives as a DataSet rather than a return code. A null
            // DataSet is reported as 0.
            DataSet ds = DbHelperMySQL.RunProcedureSW("AddMonCdBscInfo_Update_TW", ref result, parameters);

            if (ds == null)
                return 0;

            // The first cell of the first row is the status. A text value of "0" becomes 1 and
            // anything else becomes 0, so a procedure that selects 0 yields 1 and one that selects
            // 1 yields 0.
            if (ds.Tables[0].Rows[0][0].ToString() == "0")
            {
                result = 1;
            }
            else
            {
                result = 0;
            }
            return result;       
        }

        /// <summary>
        /// cashierCode is sent along with cdId, so the procedure receives who performed the delete.
        /// </summary>
        public int Delete(string cdId, string cashierCode)
        {
            int result = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
                    new MySqlParameter("rcashierCode", MySqlDbType.VarChar,10)
                                         };
            parameters[0].Value = cdId;
            parameters[1].Value = cashierCode;
            int iDel = DbHelperMySQL.RunProcedure("AddMonCdBscInfo_Delete_TW", ref result, parameters);
            
            // A helper result of 0 is reported as 1, so callers see 1 whether the helper returned
            // 0 or 1. Any other value, such as 2, passes through unchanged.
            if (iDel == 0)
                iDel = 1;

            return iDel;
        }

        /// <summary>
        /// Runs the CdToDevInfo_DeleteAll_Tao procedure for a single cdId. Unlike Delete, it
        /// returns the ref result the helper leaves behind, not the helper's return value.
        /// </summary>
        public int DeleteAllDev(string cdId)
        {
            int result = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50)};
            parameters[0].Value = cdId;
            DbHelperMySQL.RunProcedure("CdToDevInfo_DeleteAll_Tao", ref result, parameters);
            return result;
        }

        /// <summary>
        /// Only the first returned row is used. cdTag is not read, so it keeps the model's default
        /// value. Any exception, such as a parse failure or a missing column, is logged and null is
        /// returned, so callers cannot tell an error apart from a missing record.
        /// </summary>
        public PMS.Model.businessSetting.AddMonCdBscInfo GetModel(string cdId)
        {
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50)};
                parameters[0].Value = cdId;

                PMS.Model.businessSetting.AddMonCdBscInfo model = new PMS.Model.businessSetting.AddMonCdBscInfo();
                DataSet ds = DbHelperMySQL.RunProcedure("AddMonCdBscInfo_GetModel_TW", parameters, "ds");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    model.cdId = ds.Tables[0].Rows[0]["cdId"].ToString();
                    // A DBNull value's ToString gives "", so columns that are null in the database
                    // are skipped and the model keeps its default value for them instead of
                    // failing to parse.
                    if (ds.Tables[0].Rows[0]["cdKdId"].ToString() != "")
                    {
                        model.cdKdId = int.Parse(ds.Tables[0].Rows[0]["cdKdId"].ToString());
                    }
                    model.cdNum = ds.Tables[0].Rows[0]["cdNum"].ToString();
                    model.name = ds.Tables[0].Rows[0]["name"].ToString();
                    model.uIdCdNum = ds.Tables[0].Rows[0]["uIdCdNum"].ToString();
                    model.phone = ds.Tables[0].Rows[0]["phone"].ToString();
                    model.uAddr = ds.Tables[0].Rows[0]["uAddr"].ToString();
                    model.carNum = ds.Tables[0].Rows[0]["carNum"].ToString();
                    model.carType = ds.Tables[0].Rows[0]["carType"].ToString();
                    model.carColor = ds.Tables[0].Rows[0]["carColor"].ToString();
                    if (ds.Tables[0].Rows[0]["st_tm"].ToString() != "")
                    {
                        // DateTime.Parse reads the text using the current culture, so the date
                        // format the database returns must suit that culture.
                        model.st_tm = DateTime.Parse(ds.Tables[0].Rows[0]["st_tm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ov_tm"].ToString() != "")
                    {
                        model.ov_tm = DateTime.Parse(ds.Tables[0].Rows[0]["ov_tm"].ToString());
                    }
                    model.cdStatus = ds.Tables[0].Rows[0]["cdStatus"].ToString();
                    if (ds.Tables[0].Rows[0]["allAddMon"].ToString() != "")
                    {
                        model.allAddMon = decimal.Parse(ds.Tables[0].Rows[0]["allAddMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["allPayMon"].ToString() != "")
                    {
                        model.allPayMon = decimal.Parse(ds.Tables[0].Rows[0]["allPayMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["leftMon"].ToString() != "")
                    {
                        model.leftMon = decimal.Parse(ds.Tables[0].Rows[0]["leftMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["isOpen"].ToString() != "")
                    {
                        model.isOpen = int.Parse(ds.Tables[0].Rows[0]["isOpen"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["devTag"].ToString() != "")
                    {
                        model.devTag = int.Parse(ds.Tables[0].Rows[0]["devTag"].ToString());
                    }
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                ExLog.ExceptionLog(ex.ToString());
                return null;
            }

        }
        
        /// <summary>
        /// strWhere is added word for word after " where ". An empty or blank string means no
        /// filter. A null string throws at Trim, so callers must pass at least "".
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // This column list leaves out devTag, carColor, carType, isOpen and cdTag, which
            // GetModel does read.
            strSql.Append("select cdId,cdKdId,cdNum,name,uIdCdNum,phone,uAddr,carNum,st_tm,ov_tm,cdStatus,allAddMon,allPayMon,leftMon ");
            strSql.Append(" FROM AddMonCdBscInfo ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperMySQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Passes no parameters and names the result table AddMonCdBscInfo.
        /// </summary>
        public DataSet GetList()
        {
            return DbHelperMySQL.RunProcedure("AddMonCdBscInfo_GetList_TW", null, "AddMonCdBscInfo");
        }

        /// <summary>
        /// The order by clause is always added, so filedOrder must be a non-empty column
        /// expression. Top at 0 or below means no limit. For example, Top=10, strWhere="" and
        /// filedOrder="cdId" give "... FROM AddMonCdBscInfo  order by cdId limit 10".
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            strSql.Append(" cdId,cdKdId,cdNum,name,uIdCdNum,phone,uAddr,carNum,st_tm,ov_tm,cdStatus,allAddMon,allPayMon,leftMon ");
            strSql.Append(" FROM AddMonCdBscInfo ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            if (Top > 0)
            {
                strSql.Append(" limit " + Top.ToString());
            }
            return DbHelperMySQL.Query(strSql.ToString());
        }

        /// <summary>
        /// One UPDATE statement changes both totals together. With allPayMon 100, leftMon 50 and
        /// payMon 20, the row ends with allPayMon 120 and leftMon 30. A negative payMon moves the
        /// totals the other way. The return value is whatever ExecuteSql returns.
        /// </summary>
        public int UpdateAddMonCdBscInfoMon(decimal payMon, string cdId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" UPDATE AddMonCdBscInfo SET allPayMon = allPayMon + ?payMon, ");
            strSql.Append(" leftMon = leftMon - ?payMon ");
            strSql.Append(" WHERE  cdId =?cdId ");
            // Parameters are matched to the ?cdId and ?payMon placeholders by name, so their order
            // in the array does not need to follow the SQL text.
            MySqlParameter[] cmdParms = {
										new MySqlParameter("?cdId", MySqlDbType.VarChar,50),
										new MySqlParameter("?payMon", MySqlDbType.Decimal,9)
								};
            cmdParms[0].Value = cdId;
            cmdParms[1].Value = payMon;
            return DbHelperMySQL.ExecuteSql(strSql.ToString(), cmdParms);
        }

        /// <summary>
        /// 更改月卡有效状态
        /// </summary>
        /// <param name="cdId">月卡账号</param>
        /// <param name="status">月卡状态</param>
        /// <returns></returns>
        public bool UpdateCdStatus(string cdId, string status)
        {
            int result = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
                    new MySqlParameter("rstatus", MySqlDbType.VarChar,10)};
            parameters[0].Value = cdId;
            parameters[1].Value = status;

            // True only when the helper returns exactly 1; any other value gives false.
            int isUpdate = DbHelperMySQL.RunProcedure("AddMonCdBscInfo_UpdateCdStatus_TW", ref result, parameters);
            return isUpdate == 1;
        }

        #endregion  BasicMethod
    }
}
