/*
 * Loads one temporary in/out record for a serial number and park through a MySQL stored procedure
 * and maps its first result row onto a new model object. The two arguments go in as VarChar(50)
 * parameters, and only row 0 of table 0 is read. Text columns are copied as they come. Integer,
 * decimal and date columns are parsed only when their text is non-empty, and otherwise keep the
 * model's default. An empty result returns null, and so does any exception thrown while querying
 * or parsing, so callers only ever see a filled model or null.
 */
using IDAL.ThirdService;
using PMS.Model.PushInfo;
using PMS.DBUtility;
using MySql.Data.MySqlClient;
using System;
using System.Data;

namespace MySqlDAL.ThirdService
{
    public class PushInfo_TmpCdInOutInfoTemp : IPushInfo_TmpCdInOutInfoTemp
    {
        #region IPushInfo_TmpCdInOutInfoTemp 成员

        /// <summary>
        /// Returns the mapped record, or null when the procedure returns no row or when anything in
        /// the body throws.
        /// </summary>
        public PMS.Model.PushInfo.PushInfo_TmpCdInOutInfoTemp GetModel(string SerialNum, string parkID)
        {
            // The catch at the end swallows every exception. A failed connection, a missing column
            // and an unparsable value all end up as the same null as "not found".
            try
            {
                DataSet ds;
                PMS.Model.PushInfo.PushInfo_TmpCdInOutInfoTemp pushInfo_TmpCdInOutInfoTemp = new PMS.Model.PushInfo.PushInfo_TmpCdInOutInfoTemp();
                // The names rSerialNum and rParkID carry no prefix and must match the procedure's
                // own parameter names, because MySQL binds procedure arguments by name.
                MySqlParameter[] parameters = {
					new MySqlParameter("rSerialNum", MySqlDbType.VarChar,50),
                    new MySqlParameter("rParkID", MySqlDbType.VarChar,50)};
                parameters[0].Value = SerialNum;
                parameters[1].Value = parkID;
                string ProcedureName = "PushInfo_TmpCdInOutInfoTemp_Cloud_XN";
                // The helper fills a DataSet whose first table is named "ds". Only Tables[0] is
                // read below.
                ds = DbHelperMySQL.RunProcedure(ProcedureName, parameters, "ds");
                // If the procedure returns several rows, only the first is mapped and the rest are
                // ignored.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A database NULL turns into an empty string through ToString(). This check
                    // therefore skips parsing for NULL columns, and id stays at its default
                    // instead of int.Parse throwing on "".
                    if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                    {
                        pushInfo_TmpCdInOutInfoTemp.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["outTm"].ToString() != "")
                    {
                        // DateTime.Parse reads the text with the current culture. The date text
                        // produced by ToString() and the parse both follow the thread's culture.
                        pushInfo_TmpCdInOutInfoTemp.outTm = DateTime.Parse(ds.Tables[0].Rows[0]["outTm"].ToString());
                    }
                    // Plain string columns need no guard: a NULL becomes "", so outPic and the
                    // fields below it are never null after mapping.
                    pushInfo_TmpCdInOutInfoTemp.outPic = ds.Tables[0].Rows[0]["outPic"].ToString();
                    pushInfo_TmpCdInOutInfoTemp.outCarNo = ds.Tables[0].Rows[0]["outCarNo"].ToString();
                    pushInfo_TmpCdInOutInfoTemp.outDevAdr = ds.Tables[0].Rows[0]["outDevAdr"].ToString();
                    pushInfo_TmpCdInOutInfoTemp.outUserCode = ds.Tables[0].Rows[0]["outUserCode"].ToString();
                    if (ds.Tables[0].Rows[0]["leaveTm"].ToString() != "")
                    {
                        // leaveTm is parsed as an int, unlike the DateTime time columns around it.
                        pushInfo_TmpCdInOutInfoTemp.leaveTm = int.Parse(ds.Tables[0].Rows[0]["leaveTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["shouldPay"].ToString() != "")
                    {
                        // Money columns use decimal.Parse. For example, a column value 12.50
                        // becomes the text "12.50" and then the decimal 12.50. This also follows
                        // the current culture's decimal separator.
                        pushInfo_TmpCdInOutInfoTemp.shouldPay = decimal.Parse(ds.Tables[0].Rows[0]["shouldPay"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["realPay"].ToString() != "")
                    {
                        pushInfo_TmpCdInOutInfoTemp.realPay = decimal.Parse(ds.Tables[0].Rows[0]["realPay"].ToString());
                    }
                    pushInfo_TmpCdInOutInfoTemp.cashierCode = ds.Tables[0].Rows[0]["cashierCode"].ToString();
                    if (ds.Tables[0].Rows[0]["payTm"].ToString() != "")
                    {
                        pushInfo_TmpCdInOutInfoTemp.payTm = DateTime.Parse(ds.Tables[0].Rows[0]["payTm"].ToString());
                    }
                    // cd_id is kept as text even though it is an id column, so no parsing can fail
                    // here.
                    pushInfo_TmpCdInOutInfoTemp.cd_id = ds.Tables[0].Rows[0]["cd_id"].ToString();
                    pushInfo_TmpCdInOutInfoTemp.payPcAdr = ds.Tables[0].Rows[0]["payPcAdr"].ToString();
                    pushInfo_TmpCdInOutInfoTemp.remarks = ds.Tables[0].Rows[0]["remarks"].ToString();
                    if (ds.Tables[0].Rows[0]["payTag"].ToString() != "")
                    {
                        pushInfo_TmpCdInOutInfoTemp.payTag = int.Parse(ds.Tables[0].Rows[0]["payTag"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["dealTag"].ToString() != "")
                    {
                        pushInfo_TmpCdInOutInfoTemp.dealTag = int.Parse(ds.Tables[0].Rows[0]["dealTag"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["statTag"].ToString() != "")
                    {
                        pushInfo_TmpCdInOutInfoTemp.statTag = int.Parse(ds.Tables[0].Rows[0]["statTag"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["deposit"].ToString() != "")
                    {
                        pushInfo_TmpCdInOutInfoTemp.deposit = decimal.Parse(ds.Tables[0].Rows[0]["deposit"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["depositTag"].ToString() != "")
                    {
                        pushInfo_TmpCdInOutInfoTemp.depositTag = int.Parse(ds.Tables[0].Rows[0]["depositTag"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["abnormal"].ToString() != "")
                    {
                        pushInfo_TmpCdInOutInfoTemp.abnormal = int.Parse(ds.Tables[0].Rows[0]["abnormal"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["rateId"].ToString() != "")
                    {
                        pushInfo_TmpCdInOutInfoTemp.rateId = int.Parse(ds.Tables[0].Rows[0]["rateId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["deadline"].ToString() != "")
                    {
                        pushInfo_TmpCdInOutInfoTemp.deadline = DateTime.Parse(ds.Tables[0].Rows[0]["deadline"].ToString());
                    }
                    // serialNum is taken from the returned row, not from the SerialNum argument,
                    // so the model reflects what the procedure matched.
                    pushInfo_TmpCdInOutInfoTemp.serialNum = ds.Tables[0].Rows[0]["serialNum"].ToString();
                    if (ds.Tables[0].Rows[0]["ptickets"].ToString() != "")
                    {
                        pushInfo_TmpCdInOutInfoTemp.ptickets = decimal.Parse(ds.Tables[0].Rows[0]["ptickets"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["discost"].ToString() != "")
                    {
                        pushInfo_TmpCdInOutInfoTemp.discost = decimal.Parse(ds.Tables[0].Rows[0]["discost"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["other"].ToString() != "")
                    {
                        pushInfo_TmpCdInOutInfoTemp.other = decimal.Parse(ds.Tables[0].Rows[0]["other"].ToString());
                    }
                    pushInfo_TmpCdInOutInfoTemp.RoomNo = ds.Tables[0].Rows[0]["RoomNo"].ToString();
                    pushInfo_TmpCdInOutInfoTemp.HouseHolds = ds.Tables[0].Rows[0]["HouseHolds"].ToString();
                    if (ds.Tables[0].Rows[0]["isInUpload"].ToString() != "")
                    {
                        pushInfo_TmpCdInOutInfoTemp.isInUpload = int.Parse(ds.Tables[0].Rows[0]["isInUpload"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["InUploadTm"].ToString() != "")
                    {
                        pushInfo_TmpCdInOutInfoTemp.InUploadTm = DateTime.Parse(ds.Tables[0].Rows[0]["InUploadTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["isOutUpload"].ToString() != "")
                    {
                        pushInfo_TmpCdInOutInfoTemp.isOutUpload = int.Parse(ds.Tables[0].Rows[0]["isOutUpload"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OutUploadTm"].ToString() != "")
                    {
                        pushInfo_TmpCdInOutInfoTemp.OutUploadTm = DateTime.Parse(ds.Tables[0].Rows[0]["OutUploadTm"].ToString());
                    }
                    // ParkID also comes from the row rather than the parkID argument.
                    pushInfo_TmpCdInOutInfoTemp.ParkID = ds.Tables[0].Rows[0]["ParkID"].ToString();
                    if (ds.Tables[0].Rows[0]["inTm"].ToString() != "")
                    {
                        pushInfo_TmpCdInOutInfoTemp.inTm = DateTime.Parse(ds.Tables[0].Rows[0]["inTm"].ToString());
                    }
                    pushInfo_TmpCdInOutInfoTemp.inPic = ds.Tables[0].Rows[0]["inPic"].ToString();
                    pushInfo_TmpCdInOutInfoTemp.phone = ds.Tables[0].Rows[0]["phone"].ToString();
                    pushInfo_TmpCdInOutInfoTemp.inCarNo = ds.Tables[0].Rows[0]["inCarNo"].ToString();
                    pushInfo_TmpCdInOutInfoTemp.inDevAdr = ds.Tables[0].Rows[0]["inDevAdr"].ToString();
                    pushInfo_TmpCdInOutInfoTemp.inUserCode = ds.Tables[0].Rows[0]["inUserCode"].ToString();
                    if (ds.Tables[0].Rows[0]["RemainSpace"].ToString() != "")
                    {
                        // If the procedure does not return any one of the columns read in this
                        // method, the DataRow indexer throws. The catch then turns the whole
                        // lookup into null.
                        pushInfo_TmpCdInOutInfoTemp.RemainSpace = int.Parse(ds.Tables[0].Rows[0]["RemainSpace"].ToString());
                    }
                    return pushInfo_TmpCdInOutInfoTemp;
                }
                else
                {
                    // No row for this serial number and park gives null rather than an empty
                    // model.
                    return null;
                }
            }
            catch
            {
                // Mapping stops at the first failing column, and the partly filled object is
                // discarded.
                return null;
            }
        }

        #endregion
    }
}
