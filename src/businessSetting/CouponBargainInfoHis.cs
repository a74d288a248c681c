/*
 * Maps rows of the CouponBargainInfoHis table to and from the
 * PMS.Model.businessSetting.CouponBargainInfoHis model, with serialNum as the lookup key. Each
 * method builds its SQL text in a StringBuilder, binds values through MySqlParameter objects whose
 * "r"-prefixed names match the "?r…" placeholders, and passes both to DbHelperMySQL to run. The
 * class keeps no state between calls, so methods may be called in any order. Exists, GetModel,
 * Update and Delete all filter on serialNum. If several rows share a serialNum, Update and Delete
 * touch all of them, while GetModel returns only the first because of its limit 1. The two GetList
 * overloads instead splice caller-supplied where and order text into the query.
 */
using System;
using System.Data;
using PMS.DBUtility;
using MySql.Data.MySqlClient;
using System.Text;
using PMS.Model.businessSetting;
using IDAL.businessSetting;
namespace MySqlDAL.businessSetting
{
    /// <summary>
    /// Data access for the history table, exposed through the ICouponBargainInfoHis interface.
    /// </summary>
    public class CouponBargainInfoHis : ICouponBargainInfoHis
    {
        #region  BasicMethod

        /// <summary>
        /// Counts the rows whose serialNum matches; DbHelperMySQL.Exists turns that count into the
        /// boolean result.
        /// </summary>
        public bool Exists(string serialNum)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from CouponBargainInfoHis");
            strSql.Append(" where serialNum=?rserialNum ");
            // The parameter name must equal the placeholder without its "?" prefix, or the value
            // is not bound.
            MySqlParameter[] parameters = {
					new MySqlParameter("rserialNum", MySqlDbType.VarChar,50)			};
            parameters[0].Value = serialNum;

            return DbHelperMySQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// Inserts one row with all twelve columns. It does not call Exists first, so whether a
        /// repeated serialNum is rejected depends on the table's own constraints.
        /// </summary>
        public void Add(PMS.Model.businessSetting.CouponBargainInfoHis model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into CouponBargainInfoHis(");
            strSql.Append("serialNum,tckCode,name,CouponNum,Price,TotalMoney,statDate,AddMsg1,AddMsg2,AddMsg3,AddMsg4,AddMsg5)");
            strSql.Append(" values (");
            strSql.Append("?rserialNum,?rtckCode,?rname,?rCouponNum,?rPrice,?rTotalMoney,?rstatDate,?rAddMsg1,?rAddMsg2,?rAddMsg3,?rAddMsg4,?rAddMsg5)");
            // The SQL binds by name, so array order matters only for the index-based assignments
            // below; index n must stay the parameter that field n is meant for.
            MySqlParameter[] parameters = {
					new MySqlParameter("rserialNum", MySqlDbType.VarChar,50),
					new MySqlParameter("rtckCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rname", MySqlDbType.VarChar,50),
					new MySqlParameter("rCouponNum", MySqlDbType.VarChar,50),
					new MySqlParameter("rPrice", MySqlDbType.Float,8),
					new MySqlParameter("rTotalMoney", MySqlDbType.Float,8),
					new MySqlParameter("rstatDate", MySqlDbType.DateTime),
					new MySqlParameter("rAddMsg1", MySqlDbType.VarChar,50),
					new MySqlParameter("rAddMsg2", MySqlDbType.VarChar,50),
					new MySqlParameter("rAddMsg3", MySqlDbType.VarChar,50),
					new MySqlParameter("rAddMsg4", MySqlDbType.VarChar,50),
					new MySqlParameter("rAddMsg5", MySqlDbType.VarChar,50)};
            parameters[0].Value = model.serialNum;
            parameters[1].Value = model.tckCode;
            parameters[2].Value = model.name;
            parameters[3].Value = model.CouponNum;
            // Price and TotalMoney are sent as Float here, but GetModel reads them back with
            // decimal.Parse.
            parameters[4].Value = model.Price;
            parameters[5].Value = model.TotalMoney;
            parameters[6].Value = model.statDate;
            parameters[7].Value = model.AddMsg1;
            parameters[8].Value = model.AddMsg2;
            parameters[9].Value = model.AddMsg3;
            parameters[10].Value = model.AddMsg4;
            parameters[11].Value = model.AddMsg5;

            DbHelperMySQL.ExecuteSql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Overwrites every non-key column of the matching rows with the model's values, including
        /// nulls and defaults. serialNum appears only in the where clause, so this method cannot
        /// change it.
        /// </summary>
        public void Update(PMS.Model.businessSetting.CouponBargainInfoHis model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update CouponBargainInfoHis set ");
            strSql.Append("tckCode=?rtckCode,");
            strSql.Append("name=?rname,");
            strSql.Append("CouponNum=?rCouponNum,");
            strSql.Append("Price=?rPrice,");
            strSql.Append("TotalMoney=?rTotalMoney,");
            strSql.Append("statDate=?rstatDate,");
            strSql.Append("AddMsg1=?rAddMsg1,");
            strSql.Append("AddMsg2=?rAddMsg2,");
            strSql.Append("AddMsg3=?rAddMsg3,");
            strSql.Append("AddMsg4=?rAddMsg4,");
            strSql.Append("AddMsg5=?rAddMsg5");
            strSql.Append(" where serialNum=?rserialNum ");
            // Same layout as Add; rserialNum at index 0 is used only to select the rows to change.
            MySqlParameter[] parameters = {
					new MySqlParameter("rserialNum", MySqlDbType.VarChar,50),
					new MySqlParameter("rtckCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rname", MySqlDbType.VarChar,50),
					new MySqlParameter("rCouponNum", MySqlDbType.VarChar,50),
					new MySqlParameter("rPrice", MySqlDbType.Float,8),
					new MySqlParameter("rTotalMoney", MySqlDbType.Float,8),
					new MySqlParameter("rstatDate", MySqlDbType.DateTime),
					new MySqlParameter("rAddMsg1", MySqlDbType.VarChar,50),
					new MySqlParameter("rAddMsg2", MySqlDbType.VarChar,50),
					new MySqlParameter("rAddMsg3", MySqlDbType.VarChar,50),
					new MySqlParameter("rAddMsg4", MySqlDbType.VarChar,50),
					new MySqlParameter("rAddMsg5", MySqlDbType.VarChar,50)};
            parameters[0].Value = model.serialNum;
            parameters[1].Value = model.tckCode;
            parameters[2].Value = model.name;
            parameters[3].Value = model.CouponNum;
            parameters[4].Value = model.Price;
            parameters[5].Value = model.TotalMoney;
            parameters[6].Value = model.statDate;
            parameters[7].Value = model.AddMsg1;
            parameters[8].Value = model.AddMsg2;
            parameters[9].Value = model.AddMsg3;
            parameters[10].Value = model.AddMsg4;
            parameters[11].Value = model.AddMsg5;

            DbHelperMySQL.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Removes every row with this serialNum and returns nothing, so the caller cannot tell
        /// whether any row was deleted.
        /// </summary>
        public void Delete(string serialNum)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from CouponBargainInfoHis ");
            strSql.Append(" where serialNum=?rserialNum ");
            MySqlParameter[] parameters = {
					new MySqlParameter("rserialNum", MySqlDbType.VarChar,50)			};
            parameters[0].Value = serialNum;

            DbHelperMySQL.ExecuteSql(strSql.ToString(), parameters);
        }



        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.businessSetting.CouponBargainInfoHis GetModel(string serialNum)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            strSql.Append(" serialNum,tckCode,name,CouponNum,Price,TotalMoney,statDate,AddMsg1,AddMsg2,AddMsg3,AddMsg4,AddMsg5");
            strSql.Append(" from CouponBargainInfoHis ");
            strSql.Append(" where serialNum=?rserialNum ");
            strSql.Append(" limit 1");

            MySqlParameter[] parameters = {
					new MySqlParameter("rserialNum", MySqlDbType.VarChar,50)
			};
            parameters[0].Value = serialNum;


            // The model is created before the query but returned only when a row is found;
            // otherwise the method returns null, so callers must check for it.
            PMS.Model.businessSetting.CouponBargainInfoHis model = new PMS.Model.businessSetting.CouponBargainInfoHis();
            DataSet ds = DbHelperMySQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {

                // String columns go through ToString(), so a database NULL becomes an empty string
                // rather than null.
                model.serialNum = ds.Tables[0].Rows[0]["serialNum"].ToString();
                model.tckCode = ds.Tables[0].Rows[0]["tckCode"].ToString();
                model.name = ds.Tables[0].Rows[0]["name"].ToString();
                model.CouponNum = ds.Tables[0].Rows[0]["CouponNum"].ToString();
                // A NULL Price gives "" here and is skipped, leaving the model's default value.
                // Parsing uses the current culture, as does the DateTime.Parse for statDate below.
                if (ds.Tables[0].Rows[0]["Price"].ToString() != "")
                {
                    model.Price = decimal.Parse(ds.Tables[0].Rows[0]["Price"].ToString());
                }
                if (ds.Tables[0].Rows[0]["TotalMoney"].ToString() != "")
                {
                    model.TotalMoney = decimal.Parse(ds.Tables[0].Rows[0]["TotalMoney"].ToString());
                }
                if (ds.Tables[0].Rows[0]["statDate"].ToString() != "")
                {
                    model.statDate = DateTime.Parse(ds.Tables[0].Rows[0]["statDate"].ToString());
                }
                model.AddMsg1 = ds.Tables[0].Rows[0]["AddMsg1"].ToString();
                model.AddMsg2 = ds.Tables[0].Rows[0]["AddMsg2"].ToString();
                model.AddMsg3 = ds.Tables[0].Rows[0]["AddMsg3"].ToString();
                model.AddMsg4 = ds.Tables[0].Rows[0]["AddMsg4"].ToString();
                model.AddMsg5 = ds.Tables[0].Rows[0]["AddMsg5"].ToString();
                return model;
            }
            else
            {
                return null;
            }
        }



        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select serialNum,tckCode,name,CouponNum,Price,TotalMoney,statDate,AddMsg1,AddMsg2,AddMsg3,AddMsg4,AddMsg5 ");
            strSql.Append(" FROM CouponBargainInfoHis ");
            // strWhere is appended verbatim after " where ". An empty or all-whitespace string
            // returns every row, and a null string throws on Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperMySQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            strSql.Append(" serialNum,tckCode,name,CouponNum,Price,TotalMoney,statDate,AddMsg1,AddMsg2,AddMsg3,AddMsg4,AddMsg5 ");
            strSql.Append(" FROM CouponBargainInfoHis ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder is always appended, so it must hold a valid order expression such as
            // "statDate desc"; an empty value leaves a bare "order by".
            strSql.Append(" order by " + filedOrder);
            // With Top = 10 the query ends in "limit 10". A Top of 0 or below adds no limit and
            // returns all matching rows.
            if (Top > 0)
            {
                strSql.Append(" limit " + Top.ToString());
            }
            return DbHelperMySQL.Query(strSql.ToString());
        }

        #endregion  BasicMethod
    }
}
