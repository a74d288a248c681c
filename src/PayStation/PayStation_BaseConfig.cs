/*
 * Reads a device's base configuration through the Paystation_BasicConfig_LK stored procedure and
 * copies the first row of its first result table into a BaseConfig model, one column per property.
 * The device ID and the force flag are the only inputs. An empty result gives null rather than an
 * empty model. Most columns are copied only when their text is non-empty, so a DBNull or blank
 * value leaves that property as the model sets it. HeartTime, AuditBoxTime and CCharge are always
 * assigned, and a DBNull in them becomes an empty string.
 */
using MySql.Data.MySqlClient;
using PMS.DBUtility;
using System;
using System.Data;

namespace MySqlDAL.PayStation
{
    public class PayStation_BaseConfig
    {
        /// <summary>
        /// 取得PayStation_BaseConfig表的一条数据
        /// </summary>
        /// <param name="ID"></param>
        public PMS.Model.Communication.BaseConfig GetBaseConfig(string ID, bool isForce)
        {
            DataSet ds = new DataSet();
            // rID carries the device ID, declared up to 50 characters. risForce carries the flag:
            // it is declared Int32, though a bool is assigned to it.
            MySqlParameter[] parameters = {
                                   new MySqlParameter("rID",MySqlDbType.VarChar,50),
                                   new MySqlParameter("risForce",MySqlDbType.Int32)             
                                      };
            parameters[0].Value = ID;
            parameters[1].Value = isForce;
            ds = DbHelperMySQL.RunProcedure("Paystation_BasicConfig_LK", parameters, "ds");
            // Both checks are needed: a procedure that returns no table, or a table with no rows,
            // gives null to the caller. Only row 0 is read, and any further rows are ignored.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                PMS.Model.Communication.BaseConfig baseConfig = new PMS.Model.Communication.BaseConfig();
                // Reading a column by name throws if the result set lacks that column, so every
                // column name used below must match what the procedure returns.
                baseConfig.HeartTime = ds.Tables[0].Rows[0]["HeartTime"].ToString();
                baseConfig.AuditBoxTime = ds.Tables[0].Rows[0]["AuditBoxTime"].ToString();
                // DBNull.ToString() gives an empty string, so this guard also skips a null column
                // before Convert.ToInt16 sees it.
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["BillEnableType"].ToString()))
                {
                    // A BillEnableType of 0 switches to the EnableBillTypes text. For example,
                    // BillEnableType 0 with EnableBillTypes "X" stores "X", while BillEnableType 3
                    // stores "3". Text that is not numeric makes Convert.ToInt16 throw.
                    baseConfig.BillEnableType = Convert.ToInt16(ds.Tables[0].Rows[0]["BillEnableType"]) == 0 ? ds.Tables[0].Rows[0]["EnableBillTypes"].ToString() : ds.Tables[0].Rows[0]["BillEnableType"].ToString();
                }
                baseConfig.CCharge = ds.Tables[0].Rows[0]["CCharge"].ToString();
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["LEDScreen"].ToString()))
                {
                    baseConfig.LEDScreen = ds.Tables[0].Rows[0]["LEDScreen"].ToString();
                }
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["LostTicketMon"].ToString()))
                {
                    baseConfig.LostTicketMon = (ds.Tables[0].Rows[0]["LostTicketMon"].ToString());
                }
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ICInitCode"].ToString()))
                {
                    baseConfig.ICInitCode = ds.Tables[0].Rows[0]["ICInitCode"].ToString();
                }
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["Tel"].ToString()))
                {
                    baseConfig.Tel = ds.Tables[0].Rows[0]["Tel"].ToString();
                }
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["Name"].ToString()))
                {
                    baseConfig.Name = ds.Tables[0].Rows[0]["Name"].ToString();
                }
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["OperateTime"].ToString()))
                {
                    baseConfig.OperateTime = ds.Tables[0].Rows[0]["OperateTime"].ToString();
                }
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["NoOperateTime"].ToString()))
                {
                    baseConfig.NoOperateTime = ds.Tables[0].Rows[0]["NoOperateTime"].ToString();
                }
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["PrintTime"].ToString()))
                {
                    baseConfig.PrintTime = ds.Tables[0].Rows[0]["PrintTime"].ToString();
                }
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ExchangRate"].ToString()))
                {
                    baseConfig.ExchangRate = ds.Tables[0].Rows[0]["ExchangRate"].ToString();
                }
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ModuleEnable"].ToString()))
                {
                    baseConfig.ModuleEnable = ds.Tables[0].Rows[0]["ModuleEnable"].ToString();
                }
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["MiniAmount"].ToString()))
                {
                    baseConfig.MiniAmount = ds.Tables[0].Rows[0]["MiniAmount"].ToString();
                }
                // The ImageAdr column is stored in BaseUrl, not in a property of its own name.
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["ImageAdr"].ToString()))
                {
                    baseConfig.BaseUrl = ds.Tables[0].Rows[0]["ImageAdr"].ToString();
                }
                // The column is read under the lower-case name invoiceNo.
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["invoiceNo"].ToString()))
                {
                    baseConfig.InvoiceNo = ds.Tables[0].Rows[0]["invoiceNo"].ToString();
                }
                return baseConfig;
            }
            else
            {
                return null;
            }
        }
    }
}
