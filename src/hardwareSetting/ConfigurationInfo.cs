/*
 * Stores and reads the hardware configuration kept in the MySQL table configurationinfo, and lists
 * rows from it, from emailinfo and from a LED device procedure. Add sends every model property as
 * a positional parameter to a stored procedure and turns its first result cell into 1 or -1.
 * Update builds one UPDATE text that overwrites every listed column, writing SQL null where a
 * property is null, and stamps MTime. GetModel reads one row and passes it to DataRowToModel,
 * which copies each column back into a new model. The list, count and paging methods append
 * caller-supplied filter and order text to fixed queries and run them through DbHelperMySQL; no
 * state is kept between calls.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using PMS.DBUtility;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
namespace MySqlDAL.hardwareSetting
{
    /// <summary>
    /// 数据访问类:ConfigurationInfo
    /// </summary>
    public class ConfigurationInfo
    {

        /// <summary>
        /// Holds no fields, so any instance behaves like any other and methods can be called in any
        /// order.
        /// </summary>
        public ConfigurationInfo()
        { }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PMS.Model.hardwareSetting.ConfigurationInfo model)
        {
            // The procedure receives these parameters by position, so this array and the index
            // assignments below must stay in step: 38 entries, indexes 0 to 37. Inserting an entry
            // in the middle shifts every later index and would send values into the wrong
            // procedure parameters.
            MySqlParameter[] parameters = {
					new MySqlParameter("rLostTicMoney", MySqlDbType.VarString,32),
                    new MySqlParameter("rOperatTime", MySqlDbType.Int32,11),
					new MySqlParameter("rLedNormal", MySqlDbType.VarString,50),
					new MySqlParameter("rLedMaintain", MySqlDbType.VarString,50),
					new MySqlParameter("rAdvertisContent", MySqlDbType.VarString,50),
					new MySqlParameter("rMiniAmount", MySqlDbType.VarString,32),
					new MySqlParameter("rCashOut01Warn", MySqlDbType.Int32,11),
					new MySqlParameter("rCashOut02Warn", MySqlDbType.Int32,10),
					new MySqlParameter("rCashOut05Warn", MySqlDbType.Int32,11),
					new MySqlParameter("rCashOut1Warn", MySqlDbType.Int32,11),
					new MySqlParameter("rCashOut5Warn", MySqlDbType.Int32,11),
					new MySqlParameter("rBillCountWarn", MySqlDbType.Int32,11),
					new MySqlParameter("rCashOut01Alarm", MySqlDbType.Int32,11),
					new MySqlParameter("rCashOut02Alarm", MySqlDbType.Int32,11),
					new MySqlParameter("rCashOut05Alarm", MySqlDbType.Int32,11),
					new MySqlParameter("rCashOut1Alarm", MySqlDbType.Int32,11),
					new MySqlParameter("rCashOut5Alarm", MySqlDbType.Int32,11),
					new MySqlParameter("rBillCountAlarm", MySqlDbType.Int32,11),
					new MySqlParameter("rEmailHost", MySqlDbType.VarString,32),
					new MySqlParameter("rSenderEmail", MySqlDbType.VarString,32),
					new MySqlParameter("rSenderPwd", MySqlDbType.VarString,32),
					new MySqlParameter("rRecipinetEmail", MySqlDbType.VarString,32),
					new MySqlParameter("raddmsg1", MySqlDbType.VarString,32),
					new MySqlParameter("raddmsg2", MySqlDbType.VarString,32),
					new MySqlParameter("raddmsg3", MySqlDbType.VarString,32),
					new MySqlParameter("rCoinInCountWarn", MySqlDbType.Int32,11),
					new MySqlParameter("rCoinIn02Warn", MySqlDbType.Int32,11),
					new MySqlParameter("rCoinIn05Warn", MySqlDbType.Int32,11),
					new MySqlParameter("rCoinInCountAlarm", MySqlDbType.Int32,11),
					new MySqlParameter("rCoinIn02Alarm", MySqlDbType.Int32,11),
					new MySqlParameter("rCoinIn05Alarm", MySqlDbType.Int32,11),
					new MySqlParameter("rExchangRate", MySqlDbType.VarString,32),
					new MySqlParameter("rEnableBillTypes", MySqlDbType.VarString,128),
					new MySqlParameter("raddmsg4", MySqlDbType.VarString,32),
					new MySqlParameter("raddmsg5", MySqlDbType.VarString,32),
					new MySqlParameter("raddmsg6", MySqlDbType.VarString,128),
					new MySqlParameter("rCashOutValue1", MySqlDbType.Int32,11),
					new MySqlParameter("rCashOutValue5", MySqlDbType.Int32,11)};
            parameters[0].Value = model.LostTicMoney;
            parameters[1].Value = model.OperatTime;
            parameters[2].Value = model.LedNormal;
            parameters[3].Value = model.LedMaintain;
            parameters[4].Value = model.AdvertisContent;
            parameters[5].Value = model.MiniAmount;
            parameters[6].Value = model.CashOut01Warn;
            parameters[7].Value = model.CashOut02Warn;
            parameters[8].Value = model.CashOut05Warn;
            parameters[9].Value = model.CashOut1Warn;
            parameters[10].Value = model.CashOut5Warn;
            parameters[11].Value = model.BillCountWarn;
            parameters[12].Value = model.CashOut01Alarm;
            parameters[13].Value = model.CashOut02Alarm;
            parameters[14].Value = model.CashOut05Alarm;
            parameters[15].Value = model.CashOut1Alarm;
            parameters[16].Value = model.CashOut5Alarm;
            parameters[17].Value = model.BillCountAlarm;
            parameters[18].Value = model.EmailHost;
            parameters[19].Value = model.SenderEmail;
            parameters[20].Value = model.SenderPwd;
            parameters[21].Value = model.RecipinetEmail;
            parameters[22].Value = model.addmsg1;
            parameters[23].Value = model.addmsg2;
            parameters[24].Value = model.addmsg3;
            parameters[25].Value = model.CoinInCountWarn;
            // The coin 02 and 05 properties carry "Count" in their model names, while the
            // parameters and columns do not: CoinInCount02Warn feeds rCoinIn02Warn. Update and
            // DataRowToModel use the same mapping.
            parameters[26].Value = model.CoinInCount02Warn;
            parameters[27].Value = model.CoinInCount05Warn;
            parameters[28].Value = model.CoinInCountAlarm;
            parameters[29].Value = model.CoinInCount02Alarm;
            parameters[30].Value = model.CoinInCount05Alarm;
            parameters[31].Value = model.ExchangRate;
            parameters[32].Value = model.EnableBillTypes;
            parameters[33].Value = model.addmsg4;
            parameters[34].Value = model.addmsg5;
            parameters[35].Value = model.addmsg6;
            parameters[36].Value = model.Cashoutvalue1;
            parameters[37].Value = model.Cashoutvalue5;

            // The procedure name is passed as text to RunProcedureSW, which returns its result
            // sets as a DataSet.
            DataSet ds;
            int num;
            string sql = "ConfigurationInfo_ADD_MELVANOR";
            ds = DbHelperMySQL.RunProcedureSW(sql,out num, parameters);
            // A DataSet that is null counts as a failed insert, and the method returns -1 without
            // touching any table.
            if (ds == null)
            {
                return -1;
            }
            // The procedure reports its outcome in the first column of the first row of the first
            // table. The text "0" means success and becomes 1, and any other value becomes -1. For
            // example, a result cell of 0 returns 1 and a cell of 1 returns -1. If the first table
            // has no rows, Rows[0] throws instead of returning -1.
            if (ds.Tables[0].Rows[0][0].ToString() == "0")
            {
                return 1;
            }
            else
            {
                return -1;
           }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PMS.Model.hardwareSetting.ConfigurationInfo model)
        {
            // The statement has no WHERE clause, so it writes to every row of configurationinfo.
            // The table is used as a single configuration row, matching GetModel's limit 1. An
            // empty table is matched by no row, and the method returns false rather than
            // inserting.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update configurationinfo set ");
            // Each property adds one "column=value," fragment. Text values are passed through
            // MySqlHelper.EscapeString and wrapped in single quotes. A null property writes SQL
            // null, so it clears the stored value instead of leaving it as it was.
            if (model.LostTicMoney != null)
            {
                strSql.Append("LostTicMoney='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(model.LostTicMoney) + "',");
            }
            else
            {
                strSql.Append("LostTicMoney= null ,");
            }
            // Numeric properties are joined into the text unquoted through their default string
            // form. For example, an OperatTime of 30 adds "OperatTime=30,".
            if (model.OperatTime != null)
            {
                strSql.Append("OperatTime=" + model.OperatTime + ",");
            }
            else
            {
                strSql.Append("OperatTime= null ,");
            }
            if (model.LedNormal != null)
            {
                strSql.Append("LedNormal='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(model.LedNormal) + "',");
            }
            else
            {
                strSql.Append("LedNormal= null ,");
            }
            if (model.LedMaintain != null)
            {
                strSql.Append("LedMaintain='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(model.LedMaintain) + "',");
            }
            else
            {
                strSql.Append("LedMaintain= null ,");
            }
            if (model.AdvertisContent != null)
            {
                strSql.Append("AdvertisContent='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(model.AdvertisContent) + "',");
            }
            else
            {
                strSql.Append("AdvertisContent= null ,");
            }
            if (model.MiniAmount != null)
            {
                strSql.Append("MiniAmount='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(model.MiniAmount) + "',");
            }
            else
            {
                strSql.Append("MiniAmount= null ,");
            }
            if (model.CashOut01Warn != null)
            {
                strSql.Append("CashOut01Warn=" + model.CashOut01Warn + ",");
            }
            else
            {
                strSql.Append("CashOut01Warn= null ,");
            }
            if (model.CashOut02Warn != null)
            {
                strSql.Append("CashOut02Warn=" + model.CashOut02Warn + ",");
            }
            else
            {
                strSql.Append("CashOut02Warn= null ,");
            }
            if (model.CashOut05Warn != null)
            {
                strSql.Append("CashOut05Warn=" + model.CashOut05Warn + ",");
            }
            else
            {
                strSql.Append("CashOut05Warn= null ,");
            }
            if (model.CashOut1Warn != null)
            {
                strSql.Append("CashOut1Warn=" + model.CashOut1Warn + ",");
            }
            else
            {
                strSql.Append("CashOut1Warn= null ,");
            }
            if (model.CashOut5Warn != null)
            {
                strSql.Append("CashOut5Warn=" + model.CashOut5Warn + ",");
            }
            else
            {
                strSql.Append("CashOut5Warn= null ,");
            }
            if (model.BillCountWarn != null)
            {
                strSql.Append("BillCountWarn=" + model.BillCountWarn + ",");
            }
            else
            {
                strSql.Append("BillCountWarn= null ,");
            }
            if (model.CashOut01Alarm != null)
            {
                strSql.Append("CashOut01Alarm=" + model.CashOut01Alarm + ",");
            }
            else
            {
                strSql.Append("CashOut01Alarm= null ,");
            }
            if (model.CashOut02Alarm != null)
            {
                strSql.Append("CashOut02Alarm=" + model.CashOut02Alarm + ",");
            }
            else
            {
                strSql.Append("CashOut02Alarm= null ,");
            }
            if (model.CashOut05Alarm != null)
            {
                strSql.Append("CashOut05Alarm=" + model.CashOut05Alarm + ",");
            }
            else
            {
                strSql.Append("CashOut05Alarm= null ,");
            }
            if (model.CashOut1Alarm != null)
            {
                strSql.Append("CashOut1Alarm=" + model.CashOut1Alarm + ",");
            }
            else
            {
                strSql.Append("CashOut1Alarm= null ,");
            }
            if (model.CashOut5Alarm != null)
            {
                strSql.Append("CashOut5Alarm=" + model.CashOut5Alarm + ",");
            }
            else
            {
                strSql.Append("CashOut5Alarm= null ,");
            }
            if (model.BillCountAlarm != null)
            {
                strSql.Append("BillCountAlarm=" + model.BillCountAlarm + ",");
            }
            else
            {
                strSql.Append("BillCountAlarm= null ,");
            }
            if (model.EmailHost != null)
            {
                strSql.Append("EmailHost='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(model.EmailHost) + "',");
            }
            else
            {
                strSql.Append("EmailHost= null ,");
            }
            if (model.SenderEmail != null)
            {
                strSql.Append("SenderEmail='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(model.SenderEmail) + "',");
            }
            else
            {
                strSql.Append("SenderEmail= null ,");
            }
            if (model.SenderPwd != null)
            {
                strSql.Append("SenderPwd='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(model.SenderPwd) + "',");
            }
            else
            {
                strSql.Append("SenderPwd= null ,");
            }
            if (model.RecipinetEmail != null)
            {
                strSql.Append("RecipinetEmail='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(model.RecipinetEmail) + "',");
            }
            else
            {
                strSql.Append("RecipinetEmail= null ,");
            }
            if (model.addmsg1 != null)
            {
                strSql.Append("addmsg1='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(model.addmsg1) + "',");
            }
            else
            {
                strSql.Append("addmsg1= null ,");
            }
            if (model.addmsg2 != null)
            {
                strSql.Append("addmsg2='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(model.addmsg2) + "',");
            }
            else
            {
                strSql.Append("addmsg2= null ,");
            }
            if (model.addmsg3 != null)
            {
                strSql.Append("addmsg3='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(model.addmsg3) + "',");
            }
            else
            {
                strSql.Append("addmsg3= null ,");
            }
            if (model.CoinInCountWarn != null)
            {
                strSql.Append("CoinInCountWarn=" + model.CoinInCountWarn + ",");
            }
            else
            {
                strSql.Append("CoinInCountWarn= null ,");
            }
            // The property CoinInCount02Warn is written to the column CoinIn02Warn. The three coin
            // 02/05 blocks below follow the same renaming, so a new column here must use the
            // table's name, not the model's.
            if (model.CoinInCount02Warn != null)
            {
                strSql.Append("CoinIn02Warn=" + model.CoinInCount02Warn + ",");
            }
            else
            {
                strSql.Append("CoinIn02Warn= null ,");
            }
            if (model.CoinInCount05Warn != null)
            {
                strSql.Append("CoinIn05Warn=" + model.CoinInCount05Warn + ",");
            }
            else
            {
                strSql.Append("CoinIn05Warn= null ,");
            }
            if (model.CoinInCountAlarm != null)
            {
                strSql.Append("CoinInCountAlarm=" + model.CoinInCountAlarm + ",");
            }
            else
            {
                strSql.Append("CoinInCountAlarm= null ,");
            }
            if (model.CoinInCount02Alarm != null)
            {
                strSql.Append("CoinIn02Alarm=" + model.CoinInCount02Alarm + ",");
            }
            else
            {
                strSql.Append("CoinIn02Alarm= null ,");
            }
            if (model.CoinInCount05Alarm != null)
            {
                strSql.Append("CoinIn05Alarm=" + model.CoinInCount05Alarm + ",");
            }
            else
            {
                strSql.Append("CoinIn05Alarm= null ,");
            }
            if (model.ExchangRate != null)
            {
                strSql.Append("ExchangRate='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(model.ExchangRate) + "',");
            }
            else
            {
                strSql.Append("ExchangRate= null ,");
            }
            if (model.EnableBillTypes != null)
            {
                strSql.Append("EnableBillTypes='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(model.EnableBillTypes) + "',");
            }
            else
            {
                strSql.Append("EnableBillTypes= null ,");
            }
            if (model.addmsg4 != null)
            {
                strSql.Append("addmsg4='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(model.addmsg4) + "',");
            }
            else
            {
                strSql.Append("addmsg4= null ,");
            }
            if (model.addmsg5 != null)
            {
                strSql.Append("addmsg5='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(model.addmsg5) + "',");
            }
            else
            {
                strSql.Append("addmsg5= null ,");
            }
            if (model.addmsg6 != null)
            {
                strSql.Append("addmsg6='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(model.addmsg6) + "',");
            }
            else
            {
                strSql.Append("addmsg6= null ,");
            }
            if (model.Cashoutvalue1!= null)
            {
                strSql.Append("CashOutValue1='" + model.Cashoutvalue1+ "',");
            }
            else
            {
                strSql.Append("CashOutValue1= null ,");
            }
            if (model.Cashoutvalue5!= null)
            {
                strSql.Append("CashOutValue5='" + model.Cashoutvalue5 + "',");
            }
            else
            {
                strSql.Append("CashOutValue5= null ,");
            }
            // MTime is always set from the local clock in yyyy-MM-dd HH:mm:ss form, so every
            // successful update also changes the modification time. downDevAdr is always set to
            // null here. After an update, DataRowToModel reads that column back as an empty
            // string.
            strSql.Append("MTime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',");
            strSql.Append("downDevAdr=null,");
            // Every fragment above ends with a comma, and the last one follows downDevAdr=null.
            // Removing the last comma turns "...downDevAdr=null," into "...downDevAdr=null", which
            // gives the statement a valid ending. A new fragment added after this point would need
            // to keep that last-comma rule.
            int n = strSql.ToString().LastIndexOf(",");
            strSql.Remove(n, 1);
            // ExecuteSql's return value is compared as a count of affected rows. Any count above
            // zero yields true, and zero, as for an empty table, yields false.
            if (DbHelperMySQL.ExecuteSql(strSql.ToString()) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 获得数据实体
        /// </summary>
        public PMS.Model.hardwareSetting.ConfigurationInfo GetModel()
        {
            // The query has no ORDER BY, so if the table ever held several rows, which one comes
            // back is not fixed by the query.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // DataRowToModel reads each of these columns by name, including downDevAdr. Dropping
            // one here makes the DataRow indexer throw ArgumentException there.
            strSql.Append(" LostTicMoney,OperatTime,LedNormal,LedMaintain,AdvertisContent,MiniAmount,CashOut01Warn,CashOut02Warn,CashOut05Warn,CashOut1Warn,CashOut5Warn,BillCountWarn,CashOut01Alarm,CashOut02Alarm,CashOut05Alarm,CashOut1Alarm,CashOut5Alarm,BillCountAlarm,EmailHost,SenderEmail,SenderPwd,RecipinetEmail,addmsg1,addmsg2,addmsg3,CoinInCountWarn,CoinIn02Warn,CoinIn05Warn,CoinInCountAlarm,CoinIn02Alarm,CoinIn05Alarm,ExchangRate,EnableBillTypes,addmsg4,addmsg5,addmsg6,CashOutValue1, CashOutValue5,downDevAdr");
            strSql.Append(" from configurationinfo limit 1 ");
            DataSet ds = DbHelperMySQL.Query(strSql.ToString());
            // Only the first table of the result is examined. An empty table makes the method
            // return null, so callers must check for null before using the model.
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.hardwareSetting.ConfigurationInfo DataRowToModel(DataRow row)
        {
            // A null row is not an error: the method returns a model with every property at its
            // default value.
            PMS.Model.hardwareSetting.ConfigurationInfo model = new PMS.Model.hardwareSetting.ConfigurationInfo();
            if (row != null)
            {
                // DBNull.Value is not null, so a SQL NULL text column passes this test. It is
                // stored as an empty string, because DBNull.ToString() returns "".
                if (row["LostTicMoney"] != null)
                {
                    model.LostTicMoney = row["LostTicMoney"].ToString();
                }
                // Numeric columns need both tests. A SQL NULL gives "" from ToString, so the
                // property is skipped and keeps its default. Other text goes through int.Parse: a
                // stored 30 becomes 30, text that is not an integer throws FormatException, and a
                // value outside Int32 range throws OverflowException.
                if (row["OperatTime"] != null && row["OperatTime"].ToString() != "")
                {
                    model.OperatTime = int.Parse(row["OperatTime"].ToString());
                }
                if (row["LedNormal"] != null)
                {
                    model.LedNormal = row["LedNormal"].ToString();
                }
                if (row["LedMaintain"] != null)
                {
                    model.LedMaintain = row["LedMaintain"].ToString();
                }
                if (row["AdvertisContent"] != null)
                {
                    model.AdvertisContent = row["AdvertisContent"].ToString();
                }
                if (row["MiniAmount"] != null)
                {
                    model.MiniAmount = row["MiniAmount"].ToString();
                }
                // Each warn and alarm count here is read the same way as OperatTime: it is set
                // only when the column holds non-empty text, and parsed as a 32-bit integer.
                if (row["CashOut01Warn"] != null && row["CashOut01Warn"].ToString() != "")
                {
                    model.CashOut01Warn = int.Parse(row["CashOut01Warn"].ToString());
                }
                if (row["CashOut02Warn"] != null && row["CashOut02Warn"].ToString() != "")
                {
                    model.CashOut02Warn = int.Parse(row["CashOut02Warn"].ToString());
                }
                if (row["CashOut05Warn"] != null && row["CashOut05Warn"].ToString() != "")
                {
                    model.CashOut05Warn = int.Parse(row["CashOut05Warn"].ToString());
                }
                if (row["CashOut1Warn"] != null && row["CashOut1Warn"].ToString() != "")
                {
                    model.CashOut1Warn = int.Parse(row["CashOut1Warn"].ToString());
                }
                if (row["CashOut5Warn"] != null && row["CashOut5Warn"].ToString() != "")
                {
                    model.CashOut5Warn = int.Parse(row["CashOut5Warn"].ToString());
                }
                if (row["BillCountWarn"] != null && row["BillCountWarn"].ToString() != "")
                {
                    model.BillCountWarn = int.Parse(row["BillCountWarn"].ToString());
                }
                if (row["CashOut01Alarm"] != null && row["CashOut01Alarm"].ToString() != "")
                {
                    model.CashOut01Alarm = int.Parse(row["CashOut01Alarm"].ToString());
                }
                if (row["CashOut02Alarm"] != null && row["CashOut02Alarm"].ToString() != "")
                {
                    model.CashOut02Alarm = int.Parse(row["CashOut02Alarm"].ToString());
                }
                if (row["CashOut05Alarm"] != null && row["CashOut05Alarm"].ToString() != "")
                {
                    model.CashOut05Alarm = int.Parse(row["CashOut05Alarm"].ToString());
                }
                if (row["CashOut1Alarm"] != null && row["CashOut1Alarm"].ToString() != "")
                {
                    model.CashOut1Alarm = int.Parse(row["CashOut1Alarm"].ToString());
                }
                if (row["CashOut5Alarm"] != null && row["CashOut5Alarm"].ToString() != "")
                {
                    model.CashOut5Alarm = int.Parse(row["CashOut5Alarm"].ToString());
                }
                if (row["BillCountAlarm"] != null && row["BillCountAlarm"].ToString() != "")
                {
                    model.BillCountAlarm = int.Parse(row["BillCountAlarm"].ToString());
                }
                // The e-mail settings are copied as plain text, with NULL becoming "" as for the
                // other text columns.
                if (row["EmailHost"] != null)
                {
                    model.EmailHost = row["EmailHost"].ToString();
                }
                if (row["SenderEmail"] != null)
                {
                    model.SenderEmail = row["SenderEmail"].ToString();
                }
                if (row["SenderPwd"] != null)
                {
                    model.SenderPwd = row["SenderPwd"].ToString();
                }
                if (row["RecipinetEmail"] != null)
                {
                    model.RecipinetEmail = row["RecipinetEmail"].ToString();
                }
                if (row["addmsg1"] != null)
                {
                    model.addmsg1 = row["addmsg1"].ToString();
                }
                if (row["addmsg2"] != null)
                {
                    model.addmsg2 = row["addmsg2"].ToString();
                }
                if (row["addmsg3"] != null)
                {
                    model.addmsg3 = row["addmsg3"].ToString();
                }
                if (row["CoinInCountWarn"] != null && row["CoinInCountWarn"].ToString() != "")
                {
                    model.CoinInCountWarn = int.Parse(row["CoinInCountWarn"].ToString());
                }
                // The columns CoinIn02Warn and CoinIn05Warn fill the model properties whose names
                // include "Count", mirroring the mapping used by Add and Update.
                if (row["CoinIn02Warn"] != null && row["CoinIn02Warn"].ToString() != "")
                {
                    model.CoinInCount02Warn = int.Parse(row["CoinIn02Warn"].ToString());
                }
                if (row["CoinIn05Warn"] != null && row["CoinIn05Warn"].ToString() != "")
                {
                    model.CoinInCount05Warn = int.Parse(row["CoinIn05Warn"].ToString());
                }
                if (row["CoinInCountAlarm"] != null && row["CoinInCountAlarm"].ToString() != "")
                {
                    model.CoinInCountAlarm = int.Parse(row["CoinInCountAlarm"].ToString());
                }
                if (row["CoinIn02Warn"] != null && row["CoinIn02Warn"].ToString() != "")
                {
                    model.CoinInCount02Warn = int.Parse(row["CoinIn02Warn"].ToString());
                }
                if (row["CoinIn02Alarm"] != null && row["CoinIn02Alarm"].ToString() != "")
                {
                    model.CoinInCount02Alarm = int.Parse(row["CoinIn02Alarm"].ToString());
                }
                if (row["CoinIn05Warn"] != null && row["CoinIn05Warn"].ToString() != "")
                {
                    model.CoinInCount05Warn = int.Parse(row["CoinIn05Warn"].ToString());
                }
                if (row["CoinIn05Alarm"] != null && row["CoinIn05Alarm"].ToString() != "")
                {
                    model.CoinInCount05Alarm = int.Parse(row["CoinIn05Alarm"].ToString());
                }
                if (row["CoinIn02Alarm"] != null && row["CoinIn02Alarm"].ToString() != "")
                {
                    model.CoinInCount02Alarm = int.Parse(row["CoinIn02Alarm"].ToString());
                }
            
                if (row["CoinIn05Alarm"] != null && row["CoinIn05Alarm"].ToString() != "")
                {
                    model.CoinInCount05Alarm = int.Parse(row["CoinIn05Alarm"].ToString());
                }
                // The exchange rate and enabled bill types are kept as text, so any numeric or
                // list meaning is left to the caller to interpret.
                if (row["ExchangRate"] != null)
                {
                    model.ExchangRate = row["ExchangRate"].ToString();
                }
                if (row["EnableBillTypes"] != null)
                {
                    model.EnableBillTypes = row["EnableBillTypes"].ToString();
                }
                if (row["addmsg4"] != null)
                {
                    model.addmsg4 = row["addmsg4"].ToString();
                }
                if (row["addmsg5"] != null)
                {
                    model.addmsg5 = row["addmsg5"].ToString();
                }
                if (row["addmsg6"] != null)
                {
                    model.addmsg6 = row["addmsg6"].ToString();
                }
                // CashOutValue1 and CashOutValue5 are parsed to integers, the same way as the
                // other numeric columns.
                if (row["CashOutValue1"] != null && row["CashOutValue1"].ToString() != "")
                {
                    model.Cashoutvalue1 = int.Parse(row["CashOutValue1"].ToString());
                }
                if (row["CashOutValue5"] != null && row["CashOutValue5"].ToString() != "")
                {
                    model.Cashoutvalue5 = int.Parse(row["CashOutValue5"].ToString());
                }
                // downDevAdr is read without the null or empty test. A NULL column, which Update
                // always writes, gives "". The row must still carry this column, or the indexer
                // throws. Rows from GetList(string) lack it and several other columns read above,
                // so only rows shaped like GetModel's can be passed in.
                model.downDevAdr = row["downDevAdr"].ToString();//下行设备地址码




            }
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            // This overload selects a fixed subset of columns. It leaves out the coin 02/05
            // columns, addmsg6, CashOutValue1/5 and downDevAdr.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select LostTicMoney,OperatTime,LedNormal,LedMaintain,AdvertisContent,MiniAmount,CashOut01Warn,CashOut02Warn,CashOut05Warn,CashOut1Warn,CashOut5Warn,BillCountWarn,CashOut01Alarm,CashOut02Alarm,CashOut05Alarm,CashOut1Alarm,CashOut5Alarm,BillCountAlarm,EmailHost,SenderEmail,SenderPwd,RecipinetEmail,addmsg1,addmsg2,addmsg3,CoinInCountWarn,CoinInCountAlarm,ExchangRate,EnableBillTypes,addmsg4,addmsg5 ");
            strSql.Append(" FROM configurationinfo ");
            // strWhere is appended as raw SQL condition text after " where ". Empty or whitespace
            // text means no filter. A null argument throws NullReferenceException at Trim, so
            // callers pass "" when they want no filter.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperMySQL.Query(strSql.ToString());
        }
        /// <summary>
        /// 获得列表数据并分页
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder)
        {
            // The clauses are appended in the order MySQL requires: where, then order by, then
            // limit. A Top of zero or less adds no limit. For example, Top 5, an empty strWhere
            // and "MTime desc" produce a query on configurationinfo ordered by MTime descending
            // with limit 5.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            strSql.Append(" * ");
            strSql.Append(" FROM configurationinfo ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            if (filedOrder.Trim() != "")
            {
                strSql.Append(" order by " + filedOrder);
            }
            if (Top > 0)
            {
                strSql.Append(" limit " + Top.ToString());
            }
            return DbHelperMySQL.Query(strSql.ToString());
        }


        /// <summary>
        /// 获得可写邮件地址列表
        /// </summary>
        public DataSet GetEmailinfoList(int Top, string strWhere, string filedOrder)
        {
            // This method has the same shape as the paged GetList, but reads every column of
            // emailinfo. strWhere and filedOrder follow the same rules: raw SQL text, empty for
            // none, and never null.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            strSql.Append(" * ");
            strSql.Append(" FROM emailinfo ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            if (filedOrder.Trim() != "")
            {
                strSql.Append(" order by " + filedOrder);
            }
            if (Top > 0)
            {
                strSql.Append(" limit " + Top.ToString());
            }
            return DbHelperMySQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 根据车场编号获LED屏信息列表
        /// </summary>
        public DataSet GetLeddevinfoList(string showType,string ParkID)
        {
            // The names rType and rParkID must match the stored procedure's parameter names. rType
            // is declared without a size, and rParkID allows up to 100 characters.
            MySqlParameter[] parameters = {
                   new MySqlParameter("rType", MySqlDbType.VarString),
                   new MySqlParameter("rParkID",  MySqlDbType.VarString, 100)

            };

            parameters[0].Value = showType;
            parameters[1].Value = ParkID;
            string sql = "LedDevInfo_GetListByParkID_DORLEVIK";
            // The procedure's DataSet is returned to the caller exactly as RunProcedureSW gives
            // it, with no check on its tables or rows.
            return DbHelperMySQL.RunProcedureSW(sql, out int num, parameters);
        }

        /// <summary>
        /// 获取记录总数
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            // count(1) counts the rows that match strWhere, which is added as raw condition text
            // just as in GetList.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM configurationinfo ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            object obj = DbHelperMySQL.GetSingle(strSql.ToString());
            // A null scalar from GetSingle is reported as 0. Otherwise Convert.ToInt32 converts
            // the count from whatever numeric type the driver returns.
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // The user variable @rownum is reset to 0 by the cross-joined derived table r and then
            // increases by one per row. This gives each row of the inner query a 1-based Row
            // number, which the outer query filters on.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT @rownum:=@rownum + 1 AS Row");
            strSql.Append(" , T.*  from configurationinfo T ,(SELECT @rownum:=0) r ");
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                strSql.Append(" WHERE " + strWhere);
            }
            if (!string.IsNullOrEmpty(orderby.Trim()))
            {
                // The text after "T." is appended as given, so it should start with a
                // configurationinfo column name, for example "addmsg1 asc". With no orderby, rows
                // are ordered by addmsg5 descending.
                strSql.Append(" order by T." + orderby);
            }
            else
            {
                strSql.Append(" order by T.addmsg5 desc");
            }
            strSql.Append(" ) TT");
            // BETWEEN includes both ends. For example, startIndex 11 and endIndex 20 return the
            // rows numbered 11 to 20, which is the second page of ten.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperMySQL.Query(strSql.ToString());
        }
    }
}
