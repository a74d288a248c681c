/*
 * Wraps the Currency table's MySQL stored procedures and one direct SELECT behind methods that
 * build typed MySqlParameter arrays and pass them to DbHelperMySQL. Query methods return DataSets,
 * and DataRowToModel turns one row of such a set into a Currency2 model. No state is kept between
 * calls, so they can be made in any order. The add, update and delete methods fill their
 * parameters in declared order, call RunProcedureSW, and return 0 without reading what the
 * procedure produced.
 */
using System;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using PMS.DBUtility;//Please add references
using PMS.Model;

namespace MySqlDAL.CurrencyInfo
{
	///<summary>
	///数据访问类:ADD_Money
	///</summary>
	public class CurrencySqlHandle
    {

        #region  BasicMethod‘

        /// <summary>
        /// 获得币种列表
        /// </summary>
        public DataSet GetList()
        {
            // RunProcedureSW needs an out count; it is not read here, and the procedure's DataSet
            // is returned directly.
            int cou;
            return DbHelperMySQL.RunProcedureSW("Currency_GetList_MV",out cou);
        }

        /// <summary>
        /// 根据条件字符串查询分页记录,不返回数据总和
        /// </summary>
        /// <param name="strWhere">筛选条件用the column name of the table</param>
        /// <returns>结果数据集</returns>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT currencyID,currencyName,currencySymbol,exchangeRate,isMajor,addMsg1,addMsg2,addMsg3 ");
            strSql.Append(" FROM Currency ");
            // strWhere is concatenated into the SQL text unchanged, so it must be a complete SQL
            // condition over the selected columns. An empty or whitespace-only string returns
            // every row, and a null one throws on Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" WHERE " + strWhere);
            }
            return DbHelperMySQL.Query(strSql.ToString());
            
        }
        /// <summary>
        /// 用于添加一条新的Money记录
        /// </summary>
        public int Add(string CurrencyName,int isMajor)
        {
            // Only the name and the major flag are sent here. The four-argument overload also
            // sends an exchange rate and a symbol, to a different procedure.
            MySqlParameter[] paras = new MySqlParameter[]
            {
                new MySqlParameter("rCurrencyName", MySqlDbType.VarChar, 50),
                new MySqlParameter("risMajor", MySqlDbType.Int32)
            };

            paras[0].Value = CurrencyName;
            paras[1].Value = isMajor;

            int cou;
            DbHelperMySQL.RunProcedureSW("Currency_ADDByName2_RX",out cou, paras);
            // 0 is returned whatever the procedure did, because neither cou nor the returned
            // DataSet is read.
            return 0;
        }

        /// <summary>
        /// 用于添加一条新的Money记录
        /// </summary>
        public int Add(string CurrencyName, int isMajor, decimal exchangeRate, string currencySymbol)
        {
            MySqlParameter[] paras = new MySqlParameter[]
            {
                new MySqlParameter("rCurrencyName", MySqlDbType.VarChar, 50),
                new MySqlParameter("risMajor", MySqlDbType.Int32),
                new MySqlParameter("rexchangeRate", MySqlDbType.Decimal),
                new MySqlParameter("rcurrencySymbol", MySqlDbType.VarChar, 50)
            };

            paras[0].Value = CurrencyName;
            paras[1].Value = isMajor;
            paras[2].Value = exchangeRate;
            paras[3].Value = currencySymbol;


            int cou;
            DbHelperMySQL.RunProcedureSW("Currency_ADDByName_RX",out cou, paras);
            return 0;
        }

        /// <summary>
        /// 用于添加一条新的Money记录
        /// </summary>
        public int NewAdd(string CurrencyName, int isMajor, decimal exchangeRate, string currencySymbol)
        {
            // Unlike Add, isMajor is declared as Bit here, but the value assigned is still the int
            // argument.
            MySqlParameter[] paras = new MySqlParameter[]
            {
                new MySqlParameter("rCurrencyName", MySqlDbType.VarChar, 50),
                new MySqlParameter("risMajor", MySqlDbType.Bit),
                new MySqlParameter("rexchangeRate", MySqlDbType.Decimal),
                new MySqlParameter("rcurrencySymbol", MySqlDbType.VarChar, 50)
            };

            paras[0].Value = CurrencyName;
            paras[1].Value = isMajor;
            paras[2].Value = exchangeRate;
            paras[3].Value = currencySymbol;
            int cou;
            DbHelperMySQL.RunProcedureSW("Currency_NewADD_RX",out cou, paras);
            return 0;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(string currencyID)
        {
            MySqlParameter[] paras = new MySqlParameter[]
            {
                new MySqlParameter("rcurrencyID", MySqlDbType.VarChar, 50)
            };

            paras[0].Value = currencyID;

            int cou;
            DbHelperMySQL.RunProcedureSW("Currency_Detele_RX",out cou, paras);
            return 0;
        }
        /// <summary>
        /// Takes no arguments and runs a separate procedure with no parameters, so what it removes
        /// is decided entirely by that procedure.
        /// </summary>
        public int Delete()
        {
            int cou;
            DbHelperMySQL.RunProcedureSW("Currency_NewDetele_RX",out cou);
            return 0;
        }

        /// <summary>
        /// 更新一条数据，含汇率
        /// </summary>
        public int Update(string CurrencyName,int isMajor,decimal exchangeRate,string CurrencyID)
        {
            // This overload sends the exchange rate. The three-argument Update below leaves it out
            // and calls a different procedure.
            MySqlParameter[] paras = new MySqlParameter[]
            {
                new MySqlParameter("rCurrencyName", MySqlDbType.VarChar, 50),
                new MySqlParameter("risMajor", MySqlDbType.Int32),
                new MySqlParameter("rexchangeRate", MySqlDbType.Decimal),
                new MySqlParameter("rCurrencyID", MySqlDbType.VarChar, 50)
            };

            paras[0].Value = CurrencyName;
            paras[1].Value = isMajor;
            paras[2].Value = exchangeRate;
            paras[3].Value = CurrencyID;

            int cou;
            DbHelperMySQL.RunProcedureSW("Currency_UPdate_RX",out cou, paras);
            return 0;
        }

        /// <summary>
        /// 更新一条数据，不含汇率
        /// </summary>
        public int Update(string CurrencyName, int isMajor, string CurrencyID)
        {
            MySqlParameter[] paras = new MySqlParameter[]
            {
                new MySqlParameter("rCurrencyName", MySqlDbType.VarChar, 50),
                new MySqlParameter("risMajor", MySqlDbType.Int32),
                new MySqlParameter("rCurrencyID", MySqlDbType.VarChar, 50)
            };

            paras[0].Value = CurrencyName;
            paras[1].Value = isMajor;
            paras[2].Value = CurrencyID;

            int cou;
            DbHelperMySQL.RunProcedureSW("Currency_UPdate2_RX",out cou, paras);
            return 0;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.CurrencyInfo.Currency2 DataRowToModel(DataRow row)
        {
            // Expects the row's table to contain all nine columns read below, devDownAdr included,
            // because the DataRow indexer throws ArgumentException for a missing column. A null
            // row yields a model with default field values.
            PMS.Model.CurrencyInfo.Currency2 model = new PMS.Model.CurrencyInfo.Currency2();
            if (row != null)
            {
                // The indexer returns DBNull.Value rather than null for database NULLs. These
                // checks therefore pass for NULL columns, and DBNull's ToString turns them into
                // empty strings.
                if (row["currencyID"] != null)
                {
                    model.currencyID = row["currencyID"].ToString();
                }
                if (row["currencyName"] != null)
                {
                    model.currencyName = row["currencyName"].ToString();
                }
                if (row["currencySymbol"] != null)
                {
                    model.currencySymbol = row["currencySymbol"].ToString();
                }
                // The empty-string test is what skips a NULL rate, leaving exchangeRate at its
                // default. A non-numeric value makes decimal.Parse throw.
                if (row["exchangeRate"] != null && row["exchangeRate"].ToString() != "")
                {
                    model.exchangeRate = decimal.Parse(row["exchangeRate"].ToString());
                }
                if (row["isMajor"] != null && row["isMajor"].ToString() != "")
                {
                    // '1' or 'true' in any letter case becomes true, so 0 or 'False' becomes
                    // false. A NULL or empty value leaves the field unset.
                    if ((row["isMajor"].ToString() == "1") || (row["isMajor"].ToString().ToLower() == "true"))
                    {
                        model.isMajor = true;
                    }
                    else
                    {
                        model.isMajor = false;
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
                if (row["devDownAdr"] != null)
                {
                    model.devDownAdr = row["devDownAdr"].ToString();
                }
            }
            return model;
        }

        public void ADD_downDevAdr(string devAdr, string currencyID)
        {
            // Links a download device address to one currency. The method returns nothing, so
            // callers get no result from the procedure.
            MySqlParameter[] paras = new MySqlParameter[]
            {
                new MySqlParameter("rdevAdr", MySqlDbType.VarChar, 10),
                new MySqlParameter("rcurrencyID", MySqlDbType.VarChar, 50)
            };

            paras[0].Value = devAdr;
            paras[1].Value = currencyID;

            int cou;
            DbHelperMySQL.RunProcedureSW("Currency_ADD_downDevAdr_MV",out cou, paras);
        }

        /// <summary>
        /// 查询数据列表，用于下载设备入口按currencyName排列
        /// </summary>
        public DataSet GetListBycurrencyName()
        {
            // Unlike the other queries, this one goes through RunProcedure rather than
            // RunProcedureSW, passing null for the parameters and ds as the result table name.
            return DbHelperMySQL.RunProcedure("Currency_GetListByName_PQ", null, "ds");
        }
        #endregion  BasicMethod
    }
}
