/*
 * Builds the space summary for the park. parkingId comes from the first park row. One AreaInfo is
 * made per row of AreaKd1SqlHandle.GetSpaceList, holding that row's capacity and free spaces, and
 * both are summed into the model totals.
 */
using System;
using System.Data;
using MySqlDAL.sysSetting;
using MySqlDAL.areaSetting;
using PMS.Model.PushInfo;
namespace MySqlDAL.ThirdService
{
    /// <summary>
    /// 数据访问类:PushInfo_AreaSpaceInfo
    /// </summary>
    public class PushInfo_AreaSpaceInfo
    {
        public PMS.Model.PushInfo.PushInfo_AreaSpaceInfo GetModel_AreaSpaceInfo()
        {
            PMS.Model.PushInfo.PushInfo_AreaSpaceInfo model = new PMS.Model.PushInfo.PushInfo_AreaSpaceInfo();
            ParkSqlHandle parkSqlHandle = new ParkSqlHandle();
            DataSet parkDs = parkSqlHandle.GetList();
            if (parkDs != null && parkDs.Tables[0].Rows.Count > 0)
            {
                model.parkingId = parkDs.Tables[0].Rows[0]["PMSID"].ToString();
            }
            else
            {
                model.parkingId = "";
            }
            AreaKd1SqlHandle sysVarTemp = new AreaKd1SqlHandle();
            DataTable dtSysVarTemp = sysVarTemp.GetSpaceList();
            // A null table gives a null result, while an empty table gives an empty list with
            // nothing added to the totals.
            if (dtSysVarTemp != null)
            {
                AreaInfo[] list = new AreaInfo[dtSysVarTemp.Rows.Count];
                for (int i = 0; i < dtSysVarTemp.Rows.Count; i++)
                {
                    list[i] = new AreaInfo();
                    list[i].areaId = dtSysVarTemp.Rows[i]["id"].ToString();
                    list[i].total = Convert.ToInt32(dtSysVarTemp.Rows[i]["maxCarNum"].ToString());
                    // Free spaces are capacity minus current cars, clamped at zero: maxCarNum 50
                    // and curCarNum 53 give -3, which is stored as 0, so an overfilled area never
                    // lowers the summed free spaces.
                    int overSpace = Convert.ToInt32(dtSysVarTemp.Rows[i]["maxCarNum"].ToString()) - Convert.ToInt32(dtSysVarTemp.Rows[i]["curCarNum"].ToString());
                    list[i].overSpace = overSpace > 0 ? overSpace : 0;
                    model.total += list[i].total;
                    model.overSpace += list[i].overSpace;
                }
                model.list = list;
            }
            else
            {
                return null;
            }
            return model;

        }
    }
}
