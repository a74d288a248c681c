/*
 * Reads and writes TmpCdKdInfo records, mostly through named MySQL stored procedures run by
 * DbHelperMySQL. Each method builds a MySqlParameter array, fills it by position, and converts the
 * outcome into an id, a bool, an int code, a model or a DataSet. Add reads the new id back from an
 * output parameter, while Add_Cloud and Delete read a verdict from the first cell of the first
 * returned table. One GetList overload instead assembles a SELECT statement from caller-supplied
 * text and runs it through DbHelperMySQL.Query. The class keeps no fields.
 */
using System;
using System.Data;
using IDAL.businessSetting;
using PMS.Model.businessSetting;
using PMS.DBUtility;
using MySql.Data.MySqlClient;
using System.Text;
namespace MySqlDAL.businessSetting
{
    public class TmpCdKdInfoSqlHandle : ITmpCdKdInfoSqlHandle
    {
        public TmpCdKdInfoSqlHandle()
        { }
        #region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string name)
        {
            // The record counts as existing only when RunProcedureC returns exactly 1. rname is
            // declared VarChar with size 10.
            int result = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rname", MySqlDbType.VarChar,10)			};
            parameters[0].Value = name;
            string procName = "TmpCdKdInfo_Exists_Li";
            if( DbHelperMySQL.RunProcedureC(procName, ref result, parameters) == 1 )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PMS.Model.businessSetting.TmpCdKdInfo model)
        {
            // cloudid fills the by-ref slot of the helper but is never read; the new id comes from
            // the output parameter rid.
            int cloudid=0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,12),
					new MySqlParameter("rname", MySqlDbType.VarChar,10),
					new MySqlParameter("rrateId", MySqlDbType.Int32,12),
					new MySqlParameter("rdeposit", MySqlDbType.Float,8)};
            // rid is marked Output so the procedure can write the new id into it, and no input
            // value is set for it.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.name;
            parameters[2].Value = model.rateId;
            parameters[3].Value = model.deposit;
            string procName = "TmpCdKdInfo_ADD_Tao";
            DbHelperMySQL.RunProcedure(procName, ref cloudid, parameters);
            // The unboxing cast works only if the procedure left a boxed int in Value; null or
            // DBNull would make it throw.
            return (int)parameters[0].Value;
        }
        /// <summary>
        /// Saves one record and its per-weekday limits in a single procedure call. It sends six
        /// values from model, then Sunday through Saturday, LimDay and ParkID from model2, so both
        /// models must be non-null. rname is declared with size 50 here but size 10 in Add. Returns
        /// 1 for a "0" verdict, otherwise 0, and 0 for a null DataSet.
        /// </summary>
        public int Add_Cloud(PMS.Model.businessSetting.TmpCdKdInfo model, PMS.Model.businessSetting.MonCdLimitTmInfo model2)
        {
            int result = 0;
            int i = 0;
            MySqlParameter[] parameters = {					
					new MySqlParameter("rname", MySqlDbType.VarChar,50),
					new MySqlParameter("rcloud_rateId", MySqlDbType.VarChar,20),
					new MySqlParameter("rdeposit", MySqlDbType.Float,8),
                    new MySqlParameter("rStatus", MySqlDbType.Int32,4),
                    new MySqlParameter("rMonKdID",MySqlDbType.VarChar,20),
                    new MySqlParameter("rsettle_tag",MySqlDbType.Int16,2),
                    new MySqlParameter("rSunday", MySqlDbType.VarChar,50),
					new MySqlParameter("rMonday", MySqlDbType.VarChar,50),
					new MySqlParameter("rTuesday", MySqlDbType.VarChar,50),
                    new MySqlParameter("rWednesday", MySqlDbType.VarChar,50),
                    new MySqlParameter("rThursday", MySqlDbType.VarChar,50),
                    new MySqlParameter("rFriday", MySqlDbType.VarChar,50),
                    new MySqlParameter("rSaturday", MySqlDbType.VarChar,50),
                    new MySqlParameter("rLimDay", MySqlDbType.VarChar,50),
                    new MySqlParameter("rparkId", MySqlDbType.VarChar,45)
                                      
            };
            parameters[i++].Value = model.name;
            parameters[i++].Value = model.cloud_rateId;
            parameters[i++].Value = model.deposit;
            parameters[i++].Value = model.Status;
            parameters[i++].Value = model.MonKdID;
            parameters[i++].Value = model.settle_tag;
            parameters[i++].Value = model2.Sunday;
            parameters[i++].Value = model2.Monday;
            parameters[i++].Value = model2.Tuesday;
            parameters[i++].Value = model2.Wednesday;
            parameters[i++].Value = model2.Thursday;
            parameters[i++].Value = model2.Friday;
            parameters[i++].Value = model2.Saturday;
            parameters[i++].Value = model2.LimDay;
            parameters[i++].Value = model2.ParkID;
            string procName = "TmpCdKdInfo_ADD_Cloud_C_WJ";
            DataSet ds = DbHelperMySQL.RunProcedureSW(procName, ref result, parameters);
            if (ds == null)
            {
                return 0;
            }
            else
            {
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
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PMS.Model.businessSetting.TmpCdKdInfo model)
        {
            // Unlike Add, rid is an input here and carries model.id. true means RunProcedure
            // returned exactly 1; the ref result is not read.
            int result = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,12),
					new MySqlParameter("rname", MySqlDbType.VarChar,10),
					new MySqlParameter("rrateId", MySqlDbType.Int32,12),
					new MySqlParameter("rdeposit", MySqlDbType.Float,8)};
            parameters[0].Value = model.id;
            parameters[1].Value = model.name;
            parameters[2].Value = model.rateId;
            parameters[3].Value = model.deposit;
            string procName = "TmpCdKdInfo_Update_Tao";
            return DbHelperMySQL.RunProcedure(procName, ref result, parameters) == 1 ? true : false;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int id)
        {
            // Returns 0 when the verdict cell reads "0" and 1 for anything else. A null DataSet
            // also gives 1, and an empty result table would throw at Rows[0].
            int result = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,12)
            };
            parameters[0].Value = id;

            string procName = "TmpCdKdInfo_Delete_Li";
            DataSet ds = DbHelperMySQL.RunProcedureSW(procName, ref result, parameters);
            if (ds == null)
            {
                return 1;
            }
            else
            {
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
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string name)
        {
            // rname has no declared size here, unlike the size 10 used in Exists and Add.
            MySqlParameter[] paramenters = {
                                        new MySqlParameter("rname", MySqlDbType.VarChar)};
            paramenters[0].Value = name;
            string strSql = "TmpCdKdInfo_GetList_Tao";
            return DbHelperMySQL.RunProcedure(strSql, paramenters, "TmpCdKdInfo");
        }
        public DataSet GetList()
        {
            return DbHelperMySQL.RunProcedure("TmpCdKdInfo_GetList_TY", null, "TmpCdKdInfo");
        }
        public DataSet GetList(string name, string LanguageType)
        {
            MySqlParameter[] paramenters = {
                                        new MySqlParameter("rname", MySqlDbType.VarChar)};
            paramenters[0].Value = name;
            // The same one-parameter array goes to either procedure. Only the exact "en" selects
            // English; any other value, including null, selects the Chinese procedure.
            if (LanguageType == "en")
            {
                string strSql = "TmpCdKdInfo_GetList_Li_EN";
                return DbHelperMySQL.RunProcedure(strSql, paramenters, "TmpCdKdInfo");
            }
            else
            {
                string strSql = "TmpCdKdInfo_GetList_Li_CH";
                return DbHelperMySQL.RunProcedure(strSql, paramenters, "TmpCdKdInfo");
            }
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder)
        {
            // Builds plain SQL text instead of calling a procedure. strWhere and filedOrder are
            // appended verbatim, so each must already be a valid SQL fragment.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            strSql.Append(" id,name,rateId ");
            strSql.Append(" FROM TmpCdKdInfo ");
            // strWhere is trimmed only for this test, so a condition with surrounding spaces is
            // appended as given. A null strWhere throws on Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // "order by" is always appended, so filedOrder must be non-empty for the statement to
            // be valid.
            strSql.Append(" order by " + filedOrder);
            // Top of 0 or below means no limit. For example, Top=5, strWhere="rateId=2" and
            // filedOrder="id" give "select  id,name,rateId  FROM TmpCdKdInfo  where rateId=2 order
            // by id limit 5".
            if (Top > 0)
            {
                strSql.Append(" limit " + Top.ToString());
            }
            return DbHelperMySQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TmpCdKdInfo GetModel(int id)
        {

            // Exceptions are logged through Common.ExLog and returned as null, which is also the
            // answer when no row matches.
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,12)			};
                parameters[0].Value = id;

                PMS.Model.businessSetting.TmpCdKdInfo model = new PMS.Model.businessSetting.TmpCdKdInfo();
                string procName = "TmpCdKdInfo_GetModel_Li";
                DataSet ds = DbHelperMySQL.RunProcedure(procName, parameters, "ds");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // id, rateId and settle_tag are parsed only when their text is non-empty, so a
                    // DBNull column keeps the model's default. name is copied as text, and deposit
                    // is not read into the model.
                    if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                    {
                        model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                    }
                    model.name = ds.Tables[0].Rows[0]["name"].ToString();
                    if (ds.Tables[0].Rows[0]["rateId"].ToString() != "")
                    {
                        model.rateId = int.Parse(ds.Tables[0].Rows[0]["rateId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["settle_tag"].ToString() != "")
                    {
                        model.settle_tag = int.Parse(ds.Tables[0].Rows[0]["settle_tag"].ToString());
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
                Common.ExLog.ExceptionLog(ex.ToString());
                return null;
            }

        }
        #endregion  BasicMethod

        public DataTable GetListZL(string name, int cdType)
        {
            MySqlParameter[] parameters = { 
                                  new MySqlParameter("rname",MySqlDbType.VarChar),
                                  new MySqlParameter("rcdType",MySqlDbType.Int16)
                                          };
            parameters[0].Value = name;
            parameters[1].Value = cdType;
            string procName = "TmpCdKdInfo_GetList_BycdType_Tao";
            // Tables[0] is returned directly, so a result without any table would throw here.
            // cdType is declared Int16.
            return DbHelperMySQL.RunProcedure(procName, parameters, "TmpCdKdInfo").Tables[0];
        }
    }
}
