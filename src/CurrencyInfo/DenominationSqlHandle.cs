/*
 * Reads and changes Denomination rows through DbHelperMySQL, mostly via stored procedures fed with
 * VarChar, Int32 and Decimal parameters. GetDenominationID decodes a compact value string into
 * type, currency type and amount, then looks up the matching ID. DataRowToModel maps one result
 * row into a Denomination2 model. ADD_downDevAdr, NewAdd and Delete share one result check: the
 * DataSet must be non-null and its first cell must read 0 for a true result. Nothing is held
 * between calls.
 */
using System;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using PMS.DBUtility;//Please add references
using PMS.Model;
namespace MySqlDAL.CurrencyInfo
{
    /// <summary>
	/// 数据访问类:Denomination
	/// </summary>
	public class DenominationSqlHandle
    {

        #region  BasicMethod‘

        /// <summary>
        /// 根据条件字符串查询分页记录,不返回数据总和
        /// </summary>
        /// <param name="strWhere">筛选条件用the column name of the table</param>
        /// <returns>结果数据集</returns>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT denominationID,currencyId,type,currencyType,denomination,isAvailable,addMsg1,addMsg2,addMsg3 ");
            strSql.Append(" FROM Denomination ");
            // The ORDER BY is added only together with the WHERE clause. An empty filter returns
            // all rows in no set order, while a filtered query lists the largest denomination
            // first. strWhere is inserted as raw SQL, and a null value throws on Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" WHERE " + strWhere+" order by denomination desc");
            }
            return DbHelperMySQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 用于出数据库中查Currency中特定的行
        /// </summary>
        public DataSet GetDenomination(string CurrencyName, string CurrencyID,string type,string currencyType)
        {
            // All four filters go to the procedure as unsized VarChar strings, and how they
            // combine is left to Denomination_GetList_RX.
            MySqlParameter[] paras = new MySqlParameter[]
            {
                new MySqlParameter("rCurrencyName", MySqlDbType.VarChar),
                new MySqlParameter("rCurrencyID", MySqlDbType.VarChar),
                new MySqlParameter("rtype", MySqlDbType.VarChar),
                new MySqlParameter("rcurrencyType", MySqlDbType.VarChar)
            };

            paras[0].Value = CurrencyName;
            paras[1].Value = CurrencyID;
            paras[2].Value = type;
            paras[3].Value = currencyType;

            int cou;
            return DbHelperMySQL.RunProcedureSW("Denomination_GetList_RX",out cou, paras);
        }

        /// <summary>
        /// 添加下载设备地址
        /// </summary>
        public bool ADD_downDevAdr(string devAdr,string denominationID)
        {
            MySqlParameter[] paras = new MySqlParameter[]
            {
                new MySqlParameter("rdevAdr", MySqlDbType.VarChar),
                new MySqlParameter("rdenominationID", MySqlDbType.VarChar)
            };

            paras[0].Value = devAdr;
            paras[1].Value = denominationID;

            int cou;
            DataSet Outdb=DbHelperMySQL.RunProcedureSW("Denomination_ADD_downDevAdr_MV",out cou, paras);
            // A null DataSet counts as failure. Otherwise the procedure must return at least one
            // row, because Tables[0].Rows[0] is read without a check and would throw on an empty
            // result. Only a first cell of exactly "0" means success.
            if (Outdb == null)
            {
                return false;
            }
            else {
                if (Outdb.Tables[0].Rows[0][0].ToString() == "0")
                {
                    return true;
                }
                else {
                    return false;
                }
            }
        }

        /// <summary>
        /// 取得denominationid
        /// </summary>
        public string GetDenominationID(string CurrencyValue)
        {
            // A string shorter than three characters, a non-numeric amount, an empty result or any
            // database error all land in the catch. Callers must therefore treat an empty string
            // as not found.
            try
            {
                string type, currencyType;
                decimal denomination;
                // CurrencyValue is read by position: index 0 is type, index 1 is skipped, index 2
                // is currency type, and everything from index 3 on is the amount. For example,
                // "T_C250" gives type T, currency type C and 250 / 100 = 2.5, while "T_B20" gives
                // currency type B and 20.
                type = CurrencyValue.Substring(0, 1);
                currencyType = CurrencyValue.Substring(2, 1);
                // Any currency type other than C or B keeps denomination at 0, and the lookup
                // still runs with that amount.
                denomination = 0;
                if (currencyType == "C")
                {
                    
                    denomination = decimal.Parse(CurrencyValue.Substring(3, CurrencyValue.Length - 3)) / 100;
                }
                else if (currencyType == "B")
                {
                    denomination= decimal.Parse(CurrencyValue.Substring(3, CurrencyValue.Length - 3));
                }



                MySqlParameter[] paras = new MySqlParameter[]
                {
                new MySqlParameter("rtype", MySqlDbType.VarChar),
                new MySqlParameter("rcurrencyType", MySqlDbType.VarChar),
                new MySqlParameter("rdenomination", MySqlDbType.Decimal)
                };

                paras[0].Value = type;
                paras[1].Value = currencyType;
                paras[2].Value = denomination;
                int cou;
                // The ID is the first cell of the first table, converted to a string.
                return DbHelperMySQL.RunProcedureSW("Denomination_GetListID_HN",out cou, paras).Tables[0].Rows[0][0].ToString();
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.CurrencyInfo.Denomination2 DataRowToModel(DataRow row)
        {
            // A null row gives a model with default values. A row missing any of the eight columns
            // read below makes the indexer throw.
            PMS.Model.CurrencyInfo.Denomination2 model = new PMS.Model.CurrencyInfo.Denomination2();
            if (row != null)
            {
                // Database NULLs arrive as DBNull.Value, not null, so they pass these checks and
                // become empty strings.
                if (row["denominationID"] != null)
                {
                    model.denominationID = row["denominationID"].ToString();
                }
                if (row["currencyId"] != null)
                {
                    model.currencyId = row["currencyId"].ToString();
                }
                if (row["type"] != null)
                {
                    model.type = row["type"].ToString();
                }
                if (row["currencyType"] != null)
                {
                    model.currencyType = row["currencyType"].ToString();
                }
                // The empty-string test skips a NULL amount, while any other non-numeric text
                // makes decimal.Parse throw.
                if (row["denomination"] != null && row["denomination"].ToString() != "")
                {
                    model.denomination = decimal.Parse(row["denomination"].ToString());
                }
                if (row["isAvailable"] != null && row["isAvailable"].ToString() != "")
                {
                    // '1' or 'true' in any letter case sets true, and any other non-empty value
                    // sets false.
                    if ((row["isAvailable"].ToString() == "1") || (row["isAvailable"].ToString().ToLower() == "true"))
                    {
                        model.isAvailable = true;
                    }
                    else
                    {
                        model.isAvailable = false;
                    }
                }
                if (row["addMsg1"] != null)
                {
                    model.addMsg1 = row["addMsg1"].ToString();
                }
                if (row["addMsg2"] != null)
                {
                    model.addMsg2 = row["addMsg2"].ToString();
                }
                if (row["addMsg3"] != null)
                {
                    model.addMsg3 = row["addMsg3"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// 新增一条面额记录
        /// </summary>
        public bool NewAdd(string CurrencyID, string type, string currencyType,
            string isAvailable, string denomination)
        {
            MySqlParameter[] paras = new MySqlParameter[]
            {
                new MySqlParameter("rCurrencyID", MySqlDbType.VarChar),
                new MySqlParameter("rtype", MySqlDbType.VarChar),
                new MySqlParameter("rcurrencyType", MySqlDbType.VarChar),
                new MySqlParameter("risAvailable", MySqlDbType.Int32),
                new MySqlParameter("rdenomination", MySqlDbType.VarChar)
            };

            paras[0].Value = CurrencyID;
            paras[1].Value = type;
            paras[2].Value = currencyType;
            // int.Parse runs before any database call, so a non-numeric or null isAvailable throws
            // here and nothing is written.
            paras[3].Value = int.Parse(isAvailable);
            // The amount is passed as text, unlike Delete, which sends it as a Decimal.
            paras[4].Value = denomination;
            int cou;
            DataSet Outdb = DbHelperMySQL.RunProcedureSW("Denomination_NewADD_RX",out cou, paras);
            if (Outdb == null)
            {
                return false;
            }
            else
            {
                // Same check as ADD_downDevAdr: the result is true only when the first returned
                // cell is "0".
                if (Outdb.Tables[0].Rows[0][0].ToString() == "0")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 删除一条面额记录
        /// </summary>
        public bool Delete(string CurrencyID,string type, string currencyType, decimal denomination)
        {
            MySqlParameter[] paras = new MySqlParameter[]
            {
                new MySqlParameter("rCurrencyID", MySqlDbType.VarChar),
                new MySqlParameter("rtype", MySqlDbType.VarChar),
                new MySqlParameter("rcurrencyType", MySqlDbType.VarChar),
                new MySqlParameter("rdenomination", MySqlDbType.Decimal)
            };

            paras[0].Value = CurrencyID;
            paras[1].Value = type;
            paras[2].Value = currencyType;
            paras[3].Value = denomination;
            
            int cou;
        // All four values are sent to identify the record, and the result is checked the same way
        // as in NewAdd.
        DataSet Outdb = DbHelperMySQL.RunProcedureSW("Denomination_DELETE_RX",out cou, paras);
            if (Outdb == null)
            {
                return false;
            }
            else
            {
                if (Outdb.Tables[0].Rows[0][0].ToString() == "0")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// 查询面额检查数据
        /// </summary>
        public DataSet Get_DenominationCheck()
        {
            // Runs the procedure as a plain CALL statement through Query instead of
            // RunProcedureSW, with no parameters.
            return DbHelperMySQL.Query("call Get_DenominationCheck_MV");
        }

        #endregion  BasicMethod
    }
}
