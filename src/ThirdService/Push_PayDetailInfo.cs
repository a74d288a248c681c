/*
 * Loads one payment detail record for a serial number and park through a SQL Server stored
 * procedure and maps its first row onto a new model. Numeric and date columns are parsed only when
 * their text is non-empty. String columns are copied as they come, except AddMsg1 to AddMsg5,
 * which are assigned only when non-empty. ParkID is copied from the argument, not from the row. A
 * missing row, or any exception, yields null.
 */
using System;
using System.Data;
using PMS.DBUtility;
using System.Data.SqlClient;

namespace MySqlDAL.ThirdService
{
    public class Push_PayDetailInfo
    {
        public PMS.Model.PushInfo.Push_PayDetailInfo GetModel(string SerialNum, string parkID)
        {
            try
            {
                DataSet ds;
                PMS.Model.PushInfo.Push_PayDetailInfo push_PayDetailInfo = new PMS.Model.PushInfo.Push_PayDetailInfo();
                // The @SerialNum and @ParkID names must match the procedure's parameters. Both are
                // sent as VarChar(50).
                SqlParameter[] parameters = {
					new SqlParameter("@SerialNum", SqlDbType.VarChar,50),
                    new SqlParameter("@ParkID", SqlDbType.VarChar,50)};

                parameters[0].Value = SerialNum;
                parameters[1].Value = parkID;

                string ProcedureName = "PushInfo_AddMonToTmpDealTemp_Cloud_TY";
                // The first table of the returned DataSet is named "ds", and only that table is
                // read.
                ds = DbHelperSQL.RunProcedure(ProcedureName, parameters, "ds");

                if (ds.Tables[0].Rows.Count > 0)
                {
                    if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                    {
                        push_PayDetailInfo.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                    }
                    // ParkID is set from the method argument, so the model carries the caller's
                    // park even if the row holds a different value.
                    push_PayDetailInfo.ParkID = parkID;
                    // serialNum is read from the row rather than copied from the SerialNum
                    // argument.
                    push_PayDetailInfo.serialNum = ds.Tables[0].Rows[0]["serialNum"].ToString();
                    push_PayDetailInfo.cd_id = ds.Tables[0].Rows[0]["cd_id"].ToString();
                    if (ds.Tables[0].Rows[0]["addMonLater"].ToString() != "")
                    {
                        push_PayDetailInfo.addMonLater = decimal.Parse(ds.Tables[0].Rows[0]["addMonLater"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["addMonReal"].ToString() != "")
                    {
                        push_PayDetailInfo.addMonReal = decimal.Parse(ds.Tables[0].Rows[0]["addMonReal"].ToString());
                    }
                    push_PayDetailInfo.addMonUserCode = ds.Tables[0].Rows[0]["addMonUserCode"].ToString();
                    // addMonTm is parsed as an int, not as a date.
                    if (ds.Tables[0].Rows[0]["addMonTm"].ToString() != "")
                    {
                        push_PayDetailInfo.addMonTm = int.Parse(ds.Tables[0].Rows[0]["addMonTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ptickets"].ToString() != "")
                    {
                        push_PayDetailInfo.ptickets = decimal.Parse(ds.Tables[0].Rows[0]["ptickets"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["discost"].ToString() != "")
                    {
                        push_PayDetailInfo.discost = decimal.Parse(ds.Tables[0].Rows[0]["discost"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["other"].ToString() != "")
                    {
                        push_PayDetailInfo.other = decimal.Parse(ds.Tables[0].Rows[0]["other"].ToString());
                    }
                    push_PayDetailInfo.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    if (ds.Tables[0].Rows[0]["StatTag"].ToString() != "")
                    {
                        push_PayDetailInfo.StatTag = int.Parse(ds.Tables[0].Rows[0]["StatTag"].ToString());
                    }
                    // AddMsg is parsed as a DateTime with the current culture, while the numbered
                    // AddMsg fields stay as text.
                    if (ds.Tables[0].Rows[0]["AddMsg"].ToString() != "")
                    {
                        push_PayDetailInfo.AddMsg = DateTime.Parse(ds.Tables[0].Rows[0]["AddMsg"].ToString());
                    }
                    // Unlike serialNum or Remark, an empty AddMsg1 is not assigned, so the field
                    // keeps whatever the model starts it with instead of becoming "".
                    if (ds.Tables[0].Rows[0]["AddMsg1"].ToString() != "")
                    {
                        push_PayDetailInfo.AddMsg1 = ds.Tables[0].Rows[0]["AddMsg1"].ToString();
                    }
                    if (ds.Tables[0].Rows[0]["AddMsg2"].ToString() != "")
                    {
                        push_PayDetailInfo.AddMsg2 = ds.Tables[0].Rows[0]["AddMsg2"].ToString();
                    }
                    if (ds.Tables[0].Rows[0]["AddMsg3"].ToString() != "")
                    {
                        push_PayDetailInfo.AddMsg3 = ds.Tables[0].Rows[0]["AddMsg3"].ToString();
                    }
                    if (ds.Tables[0].Rows[0]["AddMsg4"].ToString() != "")
                    {
                        push_PayDetailInfo.AddMsg4 = ds.Tables[0].Rows[0]["AddMsg4"].ToString();
                    }
                    if (ds.Tables[0].Rows[0]["AddMsg5"].ToString() != "")
                    {
                        push_PayDetailInfo.AddMsg5 = ds.Tables[0].Rows[0]["AddMsg5"].ToString();
                    }
                    if (ds.Tables[0].Rows[0]["AddMonChange"].ToString() != "")
                    {
                        // AddMonChange uses decimal.Parse. For example, a column holding 3.00
                        // gives "3.00" and then 3.00.
                        push_PayDetailInfo.AddMonChange = decimal.Parse(ds.Tables[0].Rows[0]["AddMonChange"].ToString());
                    }
                    return push_PayDetailInfo;
                }
                else
                {
                    // No row for this serial number and park gives null.
                    return null;
                }
            }
            catch
            {
                // A missing column or unparsable value anywhere above discards the partial model
                // and returns null.
                return null;
            }
        }
    }
}
