/*
 * Reads and writes AddMonCdKdInfo records, which are keyed by an integer id, through stored
 * procedures and one query built in code. It also lists AddMonOffCdKdInfo data filtered by user
 * name and car number. Add gets the new id back through an output parameter, Update returns the
 * helper's ref result, and Delete reads a status cell from a returned DataSet and maps it to 0 or
 * 1. The GetList overloads choose a procedure by comparing a language code with "en". The class
 * keeps no state.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using IDAL.businessSetting;
using MySql.Data.MySqlClient;
using PMS.DBUtility;
using Common;
namespace MySqlDAL.businessSetting
{
    /// <summary>
    /// 数据访问类:AddMonCdKdInfo
    /// </summary>
    public class AddMonCdKdInfoSqlHandle : IAddMonCdKdInfoSqlHandle
    {
        public AddMonCdKdInfoSqlHandle()
        { }
        #region  BasicMethod

        /// <summary>
        /// Checks by name only. The answer is true only when RunProcedureC returns exactly 1.
        /// </summary>
        public bool Exists(string name)
        {
            int result = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rname", MySqlDbType.VarChar,10)};
            parameters[0].Value = name;

            if (DbHelperMySQL.RunProcedureC("AddMonCdKdInfo_Exists_TW", ref result, parameters) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// model.id is not sent. rid is an output parameter, and its value after the call becomes
        /// the return value.
        /// </summary>
        public int Add(PMS.Model.businessSetting.AddMonCdKdInfo model)
        {
            int result = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32),
					new MySqlParameter("rname", MySqlDbType.VarChar,10),
					new MySqlParameter("rpsbkSta", MySqlDbType.Int32),
					new MySqlParameter("rfeteDaySta", MySqlDbType.Int32),
					new MySqlParameter("rrestDaySta", MySqlDbType.Int32),
					new MySqlParameter("rgetDiscount", MySqlDbType.Decimal,9)};
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.name;
            parameters[2].Value = model.psbkSta;
            parameters[3].Value = model.feteDaySta;
            parameters[4].Value = model.restDaySta;
            parameters[5].Value = model.getDiscount;
            DbHelperMySQL.RunProcedure("AddMonCdKdInfo_ADD_TW", ref result, parameters);
            // The cast needs the procedure to set rid to an integer; a null or DBNull value here
            // throws instead of returning.
            return (int)parameters[0].Value;
        }
        /// <summary>
        /// Here rid is an input that selects the row to change. The method returns the ref result
        /// the helper fills, not the helper's return value.
        /// </summary>
        public int Update(PMS.Model.businessSetting.AddMonCdKdInfo model)
        {
            int result = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32),
					new MySqlParameter("rname", MySqlDbType.VarChar,10),
					new MySqlParameter("rpsbkSta", MySqlDbType.Int32),
					new MySqlParameter("rfeteDaySta", MySqlDbType.Int32),
					new MySqlParameter("rrestDaySta", MySqlDbType.Int32),
					new MySqlParameter("rgetDiscount", MySqlDbType.Decimal,9)};
            parameters[0].Value = model.id;
            parameters[1].Value = model.name;
            parameters[2].Value = model.psbkSta;
            parameters[3].Value = model.feteDaySta;
            parameters[4].Value = model.restDaySta;
            parameters[5].Value = model.getDiscount;
            DbHelperMySQL.RunProcedure("AddMonCdKdInfo_Update_TW", ref result, parameters);
            return result;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int id)
        {
            int result = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32)};
            parameters[0].Value = id;

            DataSet ds = DbHelperMySQL.RunProcedureSW("AddMonCdKdInfo_Delete_TW", ref result, parameters);
            
            // A null DataSet is reported as 1.
            if (ds == null)
                return 1;

            // The first cell of the first row decides the result. A text value of "0" gives 0 and
            // anything else gives 1. This keeps "0" as 0, unlike AddMonCdBscInfoSqlHandle.Update,
            // which turns it into 1.
            if (ds.Tables[0].Rows[0][0].ToString() == "0")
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
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.businessSetting.AddMonCdKdInfo GetModel(int id)
        {
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32)};
                parameters[0].Value = id;

                // The model is filled only when a row is found. An empty result gives null, and an
                // exception is logged and also gives null.
                PMS.Model.businessSetting.AddMonCdKdInfo model = new PMS.Model.businessSetting.AddMonCdKdInfo();
                DataSet ds = DbHelperMySQL.RunProcedure("AddMonCdKdInfo_GetModel_TW", parameters, "ds");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Empty text, which is what DBNull becomes, skips the parse and leaves the
                    // model's default value.
                    if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                    {
                        model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                    }
                    model.name = ds.Tables[0].Rows[0]["name"].ToString();
                    if (ds.Tables[0].Rows[0]["psbkSta"].ToString() != "")
                    {
                        model.psbkSta = int.Parse(ds.Tables[0].Rows[0]["psbkSta"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["feteDaySta"].ToString() != "")
                    {
                        model.feteDaySta = int.Parse(ds.Tables[0].Rows[0]["feteDaySta"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["restDaySta"].ToString() != "")
                    {
                        model.restDaySta = int.Parse(ds.Tables[0].Rows[0]["restDaySta"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["getDiscount"].ToString() != "")
                    {
                        model.getDiscount = decimal.Parse(ds.Tables[0].Rows[0]["getDiscount"].ToString());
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

        public DataSet GetList()
        {
            return DbHelperMySQL.RunProcedure("AddMonCdKdInfo_GetList_TW", null, "AddMonCdKdInfo");
        } 
        /// <summary>
        /// Only the exact, case-sensitive value "en" selects the _EN procedure. Any other value,
        /// including null, uses _CH.
        /// </summary>
        public DataSet GetList(string LanguageName)
        {
            if (LanguageName == "en")
            {
                return DbHelperMySQL.RunProcedure("AddMonCdKdInfo_GetList_TW_EN", null, "AddMonCdKdInfo");
            }
            else
            {
                return DbHelperMySQL.RunProcedure("AddMonCdKdInfo_GetList_TW_CH", null, "AddMonCdKdInfo");
            }
        }
        /// <summary>
        /// cardNum is bound to the rcarNum parameter. "en" selects the procedure ending in _ZH, and
        /// any other value selects the one ending in _CH. userName is declared as VarChar 10.
        /// </summary>
        public DataSet GetList(string userName, string cardNum, string LanguageType)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("ruserName", MySqlDbType.VarChar,10),
                    new MySqlParameter("rcarNum", MySqlDbType.VarChar,20)};
            parameters[0].Value = userName;
            parameters[1].Value = cardNum;
            if (LanguageType == "en")
            {
                return DbHelperMySQL.RunProcedure("AddMonOffCdKdInfo_GetList_Tao_ZH", parameters, "AddMonOffCdKdInfo");
            }
            else
            {
                return DbHelperMySQL.RunProcedure("AddMonOffCdKdInfo_GetList_Tao_CH", parameters, "AddMonOffCdKdInfo");
            }
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            strSql.Append(" id,name,psbkSta,feteDaySta,restDaySta,getDiscount ");
            strSql.Append(" FROM AddMonCdKdInfo ");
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
        #endregion  BasicMethod
    }
}
