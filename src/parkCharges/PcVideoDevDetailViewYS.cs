/*
 * Looks up video device rows for the parking charge module by calling one stored procedure per
 * method and returning its DataSet unchanged. Each method wraps a single address string in a
 * 50-character VarChar parameter. Three methods pass it as rpcAdr to select all, entry-and-exit,
 * or outgoing video devices for that address. The fourth passes a device address as rdevAdr to get
 * a recording device number and lane number.
 */
using System.Data;
using MySql.Data.MySqlClient;
using IDAL.parkCharges;
using PMS.DBUtility;

namespace MySqlDAL.parkCharges
{
    /// <summary>
    /// PcVideoDevDetailViewYS 的摘要说明
    /// </summary>
    public class PcVideoDevDetailViewYS : IPcVideoDevDetailViewYS
    {
        #region 视频设备详情

        /// <summary>
        /// 获取全部视频设备 包含进出车视频
        /// </summary>
        public DataSet GetAllInVideo(string pcAdr)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rpcAdr", MySqlDbType.VarChar,50) 
                                      };
            parameters[0].Value = pcAdr;

            // The DataSet is returned exactly as the helper produced it, so callers must handle a
            // null or empty result themselves.
            return DbHelperMySQL.RunProcedure("PcVideoDevDetailViewYS_GetAllInVideo_YS", parameters, "ds");
        }

        /// <summary>
        /// 获取全部视频设备 不包含车道屏
        /// </summary>
        /// <param name="pcAdr"></param>
        /// <returns></returns>
        public DataSet GetAllVideo(string pcAdr)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rpcAdr", MySqlDbType.VarChar,50) 
                                      };
            parameters[0].Value = pcAdr;

            return DbHelperMySQL.RunProcedure("PcVideoDevDetailViewYS_GetAllVideo_Tao", parameters, "ds");

        }

        /// <summary>
        /// 获取录像设备编号和车道号
        /// </summary>
        /// <param name="DevAdr"></param>
        /// <returns></returns>
        public DataSet GetVideoID(string DevAdr)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50) 
                                      };
            parameters[0].Value = DevAdr;

            // Unlike the other three methods, this one keys on a device address rather than rpcAdr
            // and calls a procedure from a different family.
            return DbHelperMySQL.RunProcedure("PcVideoConnDev_GetVideoID_Tao", parameters, "ds");
        }

       
        /// <summary>
        /// 获取全部视频设备 出车视频
        /// </summary>
        public DataSet GetAllOutVideo(string pcAdr)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rpcAdr", MySqlDbType.VarChar,50) 
                                      };
            parameters[0].Value = pcAdr;

            return DbHelperMySQL.RunProcedure("PcVideoDevDetailViewYS_GetAllOutVideo_YS", parameters, "ds");
        }
        #endregion

        public PcVideoDevDetailViewYS()
        { }
    }
}
