/*
 * Fetches the parking space information for one device as a single string, which
 * ParkingSpaces_Get_LK returns in an output parameter.
 */
using PMS.DBUtility;
using System.Data;
using MySql.Data.MySqlClient;
namespace MySqlDAL.PayStation
{
    public class PayStation_ParkingSpaces
    {
        /// <summary>
        /// 取得该设备的车位信息
        /// </summary>
        /// <param name="id"></param>
        public string ParkingSpaces(string id)
        {
            int code;
            string inforStr = "";
            MySqlParameter[] parameters = {
                                   new MySqlParameter("rPcAdr",MySqlDbType.VarChar,50),                                   
                                   new MySqlParameter("rSpacesInfo",MySqlDbType.VarChar,50)
                                      };
            parameters[0].Value = id;
            // rSpacesInfo is output only and is read after the call. A DBNull value becomes an
            // empty string through ToString().
            parameters[1].Direction = ParameterDirection.Output;
            DbHelperMySQL.RunProcedure("ParkingSpaces_Get_LK", out code, parameters);
            inforStr = parameters[1].Value.ToString();
            return inforStr;
        }
    }
}
