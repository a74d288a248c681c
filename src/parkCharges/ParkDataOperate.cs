/*
 * Runs the MonthPackage_Delete_ZJD stored procedure with no arguments and turns its first result
 * cell into a true/false outcome.
 */
using System.Data;
using IDAL.parkCharges;
using MySql.Data.MySqlClient;
using PMS.DBUtility;

namespace MySqlDAL.parkCharges
{
    public class ParkDataOperate : IParkDataOperate
    {

        /// <summary>
        ///一个月包月到期自动删除
        /// </summary>
        /// <returns></returns>
        public bool MonthPackage_Delete()
        {


            // Empty array, because the procedure takes no arguments.
            MySqlParameter[] parameters = { };
            string strSql = "MonthPackage_Delete_ZJD";
            DataSet ds = DbHelperMySQL.RunProcedure(strSql, parameters, "dt");
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        if (ds.Tables[0].Rows[0][0] != null)
                        {
                            // Only the exact text "0" counts as success. A value of 1, a missing
                            // table or row, or a NULL cell (DBNull's text is empty) all fall
                            // through to false.
                            if (ds.Tables[0].Rows[0][0].ToString() == "0")
                            {
                                return true;
                            }
                        }
                    }

                }

            }

            return false;
        }
    }
}
