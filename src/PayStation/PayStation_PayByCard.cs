/*
 * Loads the rate ranges for an entry device through GetRateByInDev_LK and returns the first result
 * table unchanged.
 */
using System.Data;
using MySql.Data.MySqlClient;
using PMS.DBUtility;
namespace MySqlDAL.PayStation
{
    public class PayStation_PayByCard
    {
        /// <summary>
        /// 取得配置费率范围数据
        /// </summary>
        /// <param name="InDev"></param>
        /// <returns></returns>
        public DataTable GetRateByInDev(string InDev)
        {
            DataSet ds = new DataSet();
            MySqlParameter[] parameters = {
                                   new MySqlParameter("rInDev",MySqlDbType.VarChar,50)
                                      };
            parameters[0].Value = InDev;
            ds = DbHelperMySQL.RunProcedure("GetRateByInDev_LK", parameters, "ds");
            // A missing table and an empty table both give null rather than an empty DataTable, so
            // null is the only sign that no rates came back.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0];
            }
            else
            {
                return null;
            }
        }
    }
}
