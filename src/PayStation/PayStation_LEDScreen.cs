/*
 * Looks up the LED screen configuration for one device by running PayStation_LEDConfig_LK through
 * DbHelperSQL with a SqlParameter, not the MySQL helper the other classes here use. It returns the
 * whole first result table.
 */
using System.Data;
using System.Data.SqlClient;
using PMS.DBUtility;
namespace MySqlDAL.PayStation
{
    public class PayStation_LEDScreen
    {
        /// <summary>
        /// 取得该PayStation_LEDScreen表行数据
        /// </summary>
        /// <param name="id"></param>
        public DataTable LEDConfig(string id)
        {
            DataSet ds = new DataSet();
            SqlParameter[] parameters = {                                    
                                     new SqlParameter("@rID", SqlDbType.VarChar,50)
                                      };
            parameters[0].Value = id;
            ds = DbHelperSQL.RunProcedure("PayStation_LEDConfig_LK", parameters, "ds");
            // A missing or empty table gives null, so callers must check for null before reading
            // rows.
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
