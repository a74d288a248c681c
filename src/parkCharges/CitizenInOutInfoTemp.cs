/*
 * Reads and writes rows of the CitizenInOutInfoTemp table through DbHelperMySQL. Single-row
 * operations fill MySqlParameter arrays from a PMS model and call named stored procedures, while
 * both GetList overloads assemble a select statement and run it as plain SQL. Add sends only the
 * entry fields, Update sends every column including the exit and payment fields, and GetModel
 * copies the first returned row into a new model. The class holds no state, so its methods can be
 * called in any order.
 */
using IDAL.parkCharges;
using PMS.Model.parkCharges;
using System;
using System.Data;
using System.Text;
using PMS.DBUtility;//Please add references
using MySql.Data.MySqlClient;
namespace MySqlDAL.parkCharges
{
	/// <summary>
	/// 数据访问类:CitizenInOutInfoTemp
	/// </summary>
	public class CitizenInOutInfoTemp:ICitizenInOutInfoTemp
	{
		public CitizenInOutInfoTemp()
		{}
		#region  BasicMethod

        /// <summary>
        /// Passes the column and table names to the helper and returns whatever number it computes,
        /// without any filtering.
        /// </summary>
        public int GetMaxId()
        {
            return DbHelperMySQL.GetMaxID("id", "CitizenInOutInfoTemp");
        }

        /// <summary>
        ///是否存在该记录
        /// </summary>
        public bool Exists(int id)
        {
            int result;
            // A single Int32 parameter carries the id to look up.
            MySqlParameter[] prams = {
					new MySqlParameter("rid", MySqlDbType.Int32)			};
            prams[0].Value = id;

            // The helper's return value is written back into result, so only that return value
            // decides the answer.
            result = DbHelperMySQL.RunProcedureC("UP_CitizenInOutInfoTemp_Exists", out result, prams);
            // The record counts as existing only when result is exactly 1; 0 or any other value
            // yields false.
            if (result == 1)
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
        public void Add(PMS.Model.parkCharges.CitizenInOutInfoTemp model)
        {
            int result;
            // Only the eight entry-side fields are sent, so the id and every exit, payment and tag
            // column is left for the procedure or the table to fill.
            MySqlParameter[] parameters = {
					new MySqlParameter("rcd_id", MySqlDbType.VarChar,50),
					new MySqlParameter("rserialNum", MySqlDbType.VarChar,50),
					new MySqlParameter("rinTm", MySqlDbType.DateTime),
					new MySqlParameter("rinPic", MySqlDbType.VarChar,50),
					new MySqlParameter("rphone", MySqlDbType.VarChar,20),
					new MySqlParameter("rinCarNo", MySqlDbType.VarChar,20),
					new MySqlParameter("rinDevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rinUserCode", MySqlDbType.VarChar,50)};
            // Each index must stay in step with the declaration order above; inserting a parameter
            // without shifting these indexes would bind values to the wrong names.
            parameters[0].Value = model.cd_id;
            parameters[1].Value = model.serialNum;
            parameters[2].Value = model.inTm;
            parameters[3].Value = model.inPic;
            parameters[4].Value = model.phone;
            parameters[5].Value = model.inCarNo;
            parameters[6].Value = model.inDevAdr;
            parameters[7].Value = model.inUserCode;

            // The out value is received but not inspected, so the caller gets no signal about how
            // many rows were added.
            DbHelperMySQL.RunProcedure("CitizenInOutInfoTemp_ADD_Ma", out result, parameters);

        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(PMS.Model.parkCharges.CitizenInOutInfoTemp model)
        {
            int result;
            // All 23 columns are sent, with id first, so a caller has to supply a fully populated
            // model; fields left at their defaults are written as those defaults.
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32),
					new MySqlParameter("rcd_id", MySqlDbType.VarChar,50),
					new MySqlParameter("rserialNum", MySqlDbType.VarChar,50),
					new MySqlParameter("rinTm", MySqlDbType.DateTime),
					new MySqlParameter("rinPic", MySqlDbType.VarChar,50),
					new MySqlParameter("rphone", MySqlDbType.VarChar,20),
					new MySqlParameter("rinCarNo", MySqlDbType.VarChar,20),
					new MySqlParameter("rinDevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rinUserCode", MySqlDbType.VarChar,50),
					new MySqlParameter("routTm", MySqlDbType.DateTime),
					new MySqlParameter("routPic", MySqlDbType.VarChar,50),
					new MySqlParameter("routCarNo", MySqlDbType.VarChar,20),
					new MySqlParameter("routDevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("routUserCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rleaveTm", MySqlDbType.Int32),
					new MySqlParameter("rshouldPay", MySqlDbType.Float,8),
					new MySqlParameter("rrealPay", MySqlDbType.Float,8),
					new MySqlParameter("rcashierCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rpayTm", MySqlDbType.DateTime),
					new MySqlParameter("rpayPcAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rremarks", MySqlDbType.VarChar,20),
					new MySqlParameter("rdealTag", MySqlDbType.Int32),
					new MySqlParameter("rstatTag", MySqlDbType.Int32)};
            // Indexes 0 to 22 mirror the declaration order exactly, for example index 14 is
            // rleaveTm and index 22 is rstatTag.
            parameters[0].Value = model.id;
            parameters[1].Value = model.cd_id;
            parameters[2].Value = model.serialNum;
            parameters[3].Value = model.inTm;
            parameters[4].Value = model.inPic;
            parameters[5].Value = model.phone;
            parameters[6].Value = model.inCarNo;
            parameters[7].Value = model.inDevAdr;
            parameters[8].Value = model.inUserCode;
            parameters[9].Value = model.outTm;
            parameters[10].Value = model.outPic;
            parameters[11].Value = model.outCarNo;
            parameters[12].Value = model.outDevAdr;
            parameters[13].Value = model.outUserCode;
            parameters[14].Value = model.leaveTm;
            parameters[15].Value = model.shouldPay;
            parameters[16].Value = model.realPay;
            parameters[17].Value = model.cashierCode;
            parameters[18].Value = model.payTm;
            parameters[19].Value = model.payPcAdr;
            parameters[20].Value = model.remarks;
            parameters[21].Value = model.dealTag;
            parameters[22].Value = model.statTag;

            // As in Add, the out result is ignored and nothing is returned to the caller.
            DbHelperMySQL.RunProcedure("CitizenInOutInfoTemp_Update_Ma", out result, parameters);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int id)
        {
            int result;
            // The row to delete is identified by id alone.
            MySqlParameter[] prams = {
					new MySqlParameter("rid", MySqlDbType.Int32)			};
            prams[0].Value = id;

            DbHelperMySQL.RunProcedure("UP_CitizenInOutInfoTemp_Delete", out result, prams);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.parkCharges.CitizenInOutInfoTemp GetModel(string cdId, DateTime InTm)
        {
            // The lookup key is the pair of card id and entry time, not the numeric id.
            MySqlParameter[] parameters = {
					new MySqlParameter("rcd_id", MySqlDbType.VarChar,50),
					new MySqlParameter("rinTm", MySqlDbType.DateTime)			};
            parameters[0].Value = cdId;
            parameters[1].Value = InTm;

            // The model is created before the query runs, but it is returned only when a row comes
            // back.
            PMS.Model.parkCharges.CitizenInOutInfoTemp model = new PMS.Model.parkCharges.CitizenInOutInfoTemp();
            DataSet ds = DbHelperMySQL.RunProcedure("CitizenInOutInfoTemp_GetModel_Ma", parameters, "ds");
            // Only the first row is read; any further rows that match cdId and InTm are ignored.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // A database NULL becomes an empty string under ToString, so this guard leaves id
                // at the model's default instead of letting int.Parse throw.
                if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                // String columns are copied without a guard, so a NULL value arrives as an empty
                // string rather than null.
                model.cd_id = ds.Tables[0].Rows[0]["cd_id"].ToString();
                model.serialNum = ds.Tables[0].Rows[0]["serialNum"].ToString();
                if (ds.Tables[0].Rows[0]["inTm"].ToString() != "")
                {
                    model.inTm = DateTime.Parse(ds.Tables[0].Rows[0]["inTm"].ToString());
                }
                model.inPic = ds.Tables[0].Rows[0]["inPic"].ToString();
                model.phone = ds.Tables[0].Rows[0]["phone"].ToString();
                model.inCarNo = ds.Tables[0].Rows[0]["inCarNo"].ToString();
                model.inDevAdr = ds.Tables[0].Rows[0]["inDevAdr"].ToString();
                model.inUserCode = ds.Tables[0].Rows[0]["inUserCode"].ToString();
                if (ds.Tables[0].Rows[0]["outTm"].ToString() != "")
                {
                    model.outTm = DateTime.Parse(ds.Tables[0].Rows[0]["outTm"].ToString());
                }
                model.outPic = ds.Tables[0].Rows[0]["outPic"].ToString();
                model.outCarNo = ds.Tables[0].Rows[0]["outCarNo"].ToString();
                model.outDevAdr = ds.Tables[0].Rows[0]["outDevAdr"].ToString();
                model.outUserCode = ds.Tables[0].Rows[0]["outUserCode"].ToString();
                // leaveTm, dealTag and statTag are parsed as int, and shouldPay and realPay as
                // decimal, each behind the same empty-string guard.
                if (ds.Tables[0].Rows[0]["leaveTm"].ToString() != "")
                {
                    model.leaveTm = int.Parse(ds.Tables[0].Rows[0]["leaveTm"].ToString());
                }
                if (ds.Tables[0].Rows[0]["shouldPay"].ToString() != "")
                {
                    model.shouldPay = decimal.Parse(ds.Tables[0].Rows[0]["shouldPay"].ToString());
                }
                if (ds.Tables[0].Rows[0]["realPay"].ToString() != "")
                {
                    model.realPay = decimal.Parse(ds.Tables[0].Rows[0]["realPay"].ToString());
                }
                model.cashierCode = ds.Tables[0].Rows[0]["cashierCode"].ToString();
                // payTm stays at its model default when the row has no payment time yet.
                if (ds.Tables[0].Rows[0]["payTm"].ToString() != "")
                {
                    model.payTm = DateTime.Parse(ds.Tables[0].Rows[0]["payTm"].ToString());
                }
                model.payPcAdr = ds.Tables[0].Rows[0]["payPcAdr"].ToString();
                model.remarks = ds.Tables[0].Rows[0]["remarks"].ToString();
                if (ds.Tables[0].Rows[0]["dealTag"].ToString() != "")
                {
                    model.dealTag = int.Parse(ds.Tables[0].Rows[0]["dealTag"].ToString());
                }
                if (ds.Tables[0].Rows[0]["statTag"].ToString() != "")
                {
                    model.statTag = int.Parse(ds.Tables[0].Rows[0]["statTag"].ToString());
                }

                return model;
            }
            else
            {
                // No matching row gives null rather than an empty model, so callers must check for
                // null before using the result.
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            // The column list matches the fields that GetModel reads, so both paths return the
            // same shape of data.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,cd_id,serialNum,inTm,inPic,phone,inCarNo,inDevAdr,inUserCode,outTm,outPic,outCarNo,outDevAdr,outUserCode,leaveTm,shouldPay,realPay,cashierCode,payTm,payPcAdr,remarks,dealTag,statTag ");
            strSql.Append(" FROM CitizenInOutInfoTemp ");
            // An empty or whitespace-only strWhere returns every row; a null strWhere throws at
            // Trim.
            if (strWhere.Trim() != "")
            {
                // strWhere is inserted verbatim after "where", so it must be a complete condition
                // without that keyword, for example "dealTag = 0".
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
            strSql.Append(" id,cd_id,serialNum,inTm,inPic,phone,inCarNo,inDevAdr,inUserCode,outTm,outPic,outCarNo,outDevAdr,outUserCode,leaveTm,shouldPay,realPay,cashierCode,payTm,payPcAdr,remarks,dealTag,statTag ");
            strSql.Append(" FROM CitizenInOutInfoTemp ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // The order clause is appended on every call, so filedOrder must always name at least
            // one column, for example "inTm desc".
            strSql.Append(" order by " + filedOrder);
            // A Top of zero or less adds no limit, so all matching rows are returned.
            if (Top > 0)
            {
                // With Top = 10 the statement ends with " limit 10", keeping the first ten rows
                // after sorting.
                strSql.Append(" limit " + Top.ToString());
            }
            return DbHelperMySQL.Query(strSql.ToString());
        }
        #endregion  BasicMethod
	}
}
