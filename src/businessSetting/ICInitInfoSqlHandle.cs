/*
 * Reads and updates card initialization settings in MySQL through two stored procedures run by
 * DbHelperMySQL. GetList passes no parameters and returns the procedure's DataSet as is. UpdateCus
 * copies five fields of an ICInitInfoBusModel into parameters and returns the helper's integer
 * result.
 */
using System.Data;
using PMS.Common;
using IDAL;
using PMS.Model.businessSetting;
using PMS.DBUtility;
using MySql.Data.MySqlClient;

namespace MySqlDAL.businessSetting
{
	public class ICInitInfoSqlHandle:IDAL.businessSetting.IICInitInfoSqlHandle
	{
		public ICInitInfoSqlHandle()
		{
			
		}


        /// <summary>
        /// 查询卡初始化信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetList()
        {

            string sProcedure = "ICInitInfo_GetList_MZP";

            return DbHelperMySQL.RunProcedure(sProcedure, null, "ICInitInfo");
        }

        /// <summary>
        /// 客户端修改卡初始化信息表
        /// </summary>
        /// <param name="ICInitInfoBusModel"></param>
        /// <returns></returns>
        public int UpdateCus(ICInitInfoBusModel ICInitInfoBusModel)
        {
            int result;
            // Parameter order must match the index-based assignments below. The user tag is capped
            // at 30 characters, the init code at 100 and each use field at 50.
            MySqlParameter[] parameters = {
					new MySqlParameter("ruserTag", MySqlDbType.VarChar, 30),			
					new MySqlParameter("rcdInitCode", MySqlDbType.VarChar, 100),							
                    new MySqlParameter("ruse1", MySqlDbType.VarChar, 50),
                    new MySqlParameter("ruse2", MySqlDbType.VarChar, 50),
                    new MySqlParameter("ruse3", MySqlDbType.VarChar, 50)};
            parameters[0].Value = ICInitInfoBusModel.userTag;
            parameters[1].Value = ICInitInfoBusModel.cdInitCode;
            parameters[2].Value = ICInitInfoBusModel.use1;
            parameters[3].Value = ICInitInfoBusModel.use2;
            parameters[4].Value = ICInitInfoBusModel.use3;

            string sProcedure = "ICInitInfo_Update_Tao";

            // The helper's return value is passed straight through, with no mapping to 0 or 1 as
            // the holiday handler does; the out result is discarded.
            return DbHelperMySQL.RunProcedure(sProcedure, out result, parameters);
        }
	}
}
