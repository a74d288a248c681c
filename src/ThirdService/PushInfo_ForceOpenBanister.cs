/*
 * Loads one record by id through the stored procedure PushInfo_ForceOpenBanister_XN and maps the
 * first row it returns onto the model, or returns null.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Common;
using PMS.Model.PushInfo;
using PMS.DBUtility;
namespace MySqlDAL.ThirdService
{
    /// <summary>
    /// 数据访问类:PushInfo_ForceOpenBanister
    /// </summary>
    public class PushInfo_ForceOpenBanister
    {
        public PMS.Model.PushInfo.PushInfo_ForceOpenBanister GetModel_ForceOpenBanister(string id)
        {
            // Every exception is caught and becomes null, including a non-numeric id that fails
            // Convert.ToInt32, so null means either no row or any failure.
            try
            {
                DataSet ds;
                PMS.Model.PushInfo.PushInfo_ForceOpenBanister model = new PMS.Model.PushInfo.PushInfo_ForceOpenBanister();
                SqlParameter[] parameters = {
                 new SqlParameter("@id", SqlDbType.Int,4)

            };
                parameters[0].Value = Convert.ToInt32(id);
                ds = DbHelperSQL.RunProcedure("PushInfo_ForceOpenBanister_XN", parameters, "ds");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Empty id or doTm values, which is what DBNull gives through ToString, leave
                    // those fields at their model defaults.
                    if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                    {
                        model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["doTm"].ToString() != "")
                    {
                        model.doTm = DateTime.Parse(ds.Tables[0].Rows[0]["doTm"].ToString());
                    }
                    model.userCode = ds.Tables[0].Rows[0]["userCode"].ToString();
                    model.devAdr = ds.Tables[0].Rows[0]["devAdr"].ToString();
                    model.devPic = ds.Tables[0].Rows[0]["devPic"].ToString();
                    model.openReason = ds.Tables[0].Rows[0]["openReason"].ToString();
                    model.devTag = ds.Tables[0].Rows[0]["devTag"].ToString();
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }

    }
}
