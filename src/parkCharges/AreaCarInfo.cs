/*
 * Runs three read-only area vehicle queries, each a thin wrapper that hands a MySqlParameter
 * array, or none, to DbHelperMySQL.RunProcedure and returns the DataSet the named stored procedure
 * fills under the table name "ds". No state is kept, so the calls are independent.
 */
using System;
using System.Data;
using PMS.DBUtility;
using MySql.Data.MySqlClient;

namespace MySqlDAL.parkCharges
{
    /// <summary>
    /// 数据访问类:AreaCarInfo
    /// </summary>
    public class AreaCarInfo : IDAL.parkCharges.IAreaCarInfo
    {


        #region  ExtensionMethod
        /// <summary>
        /// 交二区域车辆查询
        /// </summary>
        public DataSet GetAreaOneCarInfo(int areaOneId)
        {
            // The area id is bound by the name rareaOneId, so the name has to match the
            // procedure's input.
            MySqlParameter[] parameters = {
					new MySqlParameter("rareaOneId",MySqlDbType.Int32)			};
            parameters[0].Value = areaOneId;

            return DbHelperMySQL.RunProcedure("GetAreaOneCarInfo_YS", parameters, "ds");
        }

        /// <summary>
        /// 交二区域车辆查询（LED）
        /// </summary>
        public DataSet GetAreaOneCarInfoLed()
        {
            // Passes null for the parameter array, so no area id is sent to this procedure.
            return DbHelperMySQL.RunProcedure("GetAreaOneCarInfo_TY", null, "ds");
        }

        /// <summary>
        /// 进二区域车辆查询
        /// </summary>
        public DataSet GetInAreaCarInfo(int areaTwoId)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rareaTwoId",MySqlDbType.Int32)			};
            parameters[0].Value = areaTwoId;

            return DbHelperMySQL.RunProcedure("GetInAreaCarInfo_YS", parameters, "ds");
        }
        #endregion  ExtensionMethod
    }
}
