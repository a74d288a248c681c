/*
 * Builds a push payload from yesterday's AddMonToTmpDealTemp rows. parkingId comes from the first
 * row of the park list. Each row inside the time window becomes one entry, with amounts in
 * hundredths, a millisecond timestamp and a mapped pay type. GetModel_AddMonToTmpDealTemp returns
 * null when the window holds no rows, so callers see null rather than an empty list. GetTimeStamp
 * and ConvertDateTimeToInt turn the pay time into milliseconds counted from the epoch shifted into
 * local time.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using PMS.DBUtility;
using Common;
using PMS.Model.PushInfo;
using MySqlDAL.parkCharges;
using MySqlDAL.sysSetting;
using MySqlDAL.areaSetting;

namespace MySqlDAL.ThirdService
{
    /// <summary>
    /// 数据访问类:PushInfo_AddMonToTmpDealTemp
    /// </summary>
    public class PushInfo_AddMonToTmpDealTemp
    {
        public PMS.Model.PushInfo.PushInfo_AddMonToTmpDealTemp GetModel_AddMonToTmpDealTemp()
        {
            PMS.Model.PushInfo.PushInfo_AddMonToTmpDealTemp model = new PMS.Model.PushInfo.PushInfo_AddMonToTmpDealTemp();
            ParkSqlHandle parkSqlHandle = new ParkSqlHandle();
            DataSet parkDs = parkSqlHandle.GetList();
            // With no park rows, parkingId is an empty string and the payload is still built.
            if (parkDs != null && parkDs.Tables[0].Rows.Count > 0)
            {
                model.parkingId = parkDs.Tables[0].Rows[0]["PMSID"].ToString();
            }
            else {
                model.parkingId = "";
            }
            // Whenever it runs today, the lower bound is the midnight that starts yesterday and
            // the upper bound is 23:59:59 yesterday; both comparisons are strict, so records
            // stamped exactly on either bound are left out.
            string strWhere = " AddMsg3 >'" + System.DateTime.Now.AddDays(-1).Date.ToString("yyyy-MM-dd HH:mm:ss") + "' and  AddMsg3<'" + System.DateTime.Now.Date.AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss") + "'";

            DataSet dsAddMonToTmpDealTemp = DbHelperMySQL.Query("select * from AddMonToTmpDealTemp where" + strWhere);
            if (dsAddMonToTmpDealTemp != null && dsAddMonToTmpDealTemp.Tables[0].Rows.Count > 0)
            {
                PMS.Model.PushInfo.AddMonToTmpDealTemp[] list = new PMS.Model.PushInfo.AddMonToTmpDealTemp[dsAddMonToTmpDealTemp.Tables[0].Rows.Count];
                for (int i = 0; i < dsAddMonToTmpDealTemp.Tables[0].Rows.Count; i++)
                {
                    list[i] = new PMS.Model.PushInfo.AddMonToTmpDealTemp();
                    list[i].carNo = dsAddMonToTmpDealTemp.Tables[0].Rows[i]["cd_id"].ToString();
                    list[i].recordId = "";
                    string discountFee = dsAddMonToTmpDealTemp.Tables[0].Rows[i]["addMonLater"].ToString();
                    // Amounts are multiplied by 100, so 15.50 becomes 1550.
                    list[i].fullFee = Convert.ToInt32(decimal.Parse(discountFee) * 100);
                    string money = dsAddMonToTmpDealTemp.Tables[0].Rows[i]["addMonReal"].ToString();
                    // decimal.Parse throws on an empty or non-numeric amount, and Convert.ToInt32
                    // rounds any leftover fraction to even: 15.505 becomes 1550.5 and then 1550.
                    list[i].payFee = Convert.ToInt32(decimal.Parse(money) * 100);
                    string payTime = dsAddMonToTmpDealTemp.Tables[0].Rows[i]["AddMsg3"].ToString();
                    list[i].payTime = GetTimeStamp(Convert.ToDateTime(payTime));

                    // Remark codes map 1 to 0, 4 to 2, 7 to 3, 3 to 4 and 6 to 7; any other Remark
                    // leaves payType at the value the new model starts with.
                    switch (dsAddMonToTmpDealTemp.Tables[0].Rows[i]["Remark"].ToString())
                    {
                        case "1":
                            list[i].payType = 0;
                            break;
                        case "4":
                                list[i].payType = 2;
                                break;
                        case "7":
                                list[i].payType = 3;
                                break;
                        case "3":
                                list[i].payType = 4;
                                break;
                        case "6":
                                list[i].payType = 7;
                                break;
                    }
                    // payReason is 0 for every entry.
                    list[i].payReason = 0;
                }
                model.list = list;
            }
            else {
                return null;
            }
            return model;

        }
        public string GetTimeStamp(DateTime time)
        {
            return ConvertDateTimeToInt(time).ToString();
        }
        public long ConvertDateTimeToInt(System.DateTime time)
        {
            // The epoch is shifted into local time, so a local DateTime passed in is measured from
            // the same local instant.
            System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1, 0, 0, 0, 0));
            // Ticks are 100-nanosecond units, so dividing by 10000 gives milliseconds: one second
            // past the epoch is 10,000,000 ticks, which becomes 1000.
            return (time.Ticks - startTime.Ticks) / 10000;            //除10000调整为13位  
        }
    }
}
