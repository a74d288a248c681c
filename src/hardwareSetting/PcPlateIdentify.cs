/*
 * Stores and queries plate-identification camera device records (device address, IP, video code,
 * camera serial number, status) in MySQL. Each method fills a parameter array by index and calls
 * one stored procedure through DbHelperMySQL. Most queries return the helper's DataSet unchanged,
 * while GetModel builds a model from the first row and GerParkIdByDevIP reads a single cell.
 * Update and Delete return integers with different meanings, and two UpdateDevDownTime overloads
 * use separate procedures, one returning the helper's result and one discarding it. None of the
 * methods catch exceptions, and the class keeps no state between calls.
 */
using Common;
using MySql.Data.MySqlClient;
using System;
using System.Data;
using PMS.DBUtility;

namespace MySqlDAL.hardwareSetting
{
    /// <summary>
    /// 自助车牌相关
    /// </summary>
    public class PcPlateIdentify : IDAL.hardwareSetting.IPcPlateIdentify
    {
        public PcPlateIdentify()
        { }

        /// <summary>
        /// Returns 1 when the helper yields no DataSet or when the first cell of its first row is
        /// "0", and 0 for any other value, so a caller cannot tell a null DataSet from a "0"
        /// result.
        /// </summary>
        public int Update(PMS.Model.hardwareSetting.PcPlateIdentify model)
        {
            int rowsAffected;
            // Id and status are Int32 and the rest are strings; values are assigned by index
            // below, so this order and those assignments must change together.
            MySqlParameter[] parameters = {
				    new MySqlParameter("rid", MySqlDbType.Int32,3),
					new MySqlParameter("rvideoCode", MySqlDbType.VarChar,10),
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,10),
					new MySqlParameter("rdevIP", MySqlDbType.VarChar,50),
					new MySqlParameter("rmsg", MySqlDbType.VarChar,50),
                    new MySqlParameter("rCameraSerialno",MySqlDbType.VarChar,50),
					new MySqlParameter("rstatus", MySqlDbType.Int32,3)};
            parameters[0].Value = model.id;
            parameters[1].Value = model.videoCode;
            parameters[2].Value = model.devAdr;
            parameters[3].Value = model.devIP;
            parameters[4].Value = model.msg;
            parameters[5].Value = model.CameraSerialno;
            parameters[6].Value = model.status;
            DataSet ds = DbHelperMySQL.RunProcedureSW("PcPlateIdentify_Update", out rowsAffected, parameters);
            if (ds == null)
                return 1;
            // An empty first table makes Rows[0] throw straight to the caller.
            if (ds.Tables[0].Rows[0][0].ToString() == "0")
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public int Delete(string devAdr, string pcAdr)
        {
            int rowsAffected;
            MySqlParameter[] parameters = {
                    new MySqlParameter("rdevAdr",MySqlDbType.VarChar,10),
                    new MySqlParameter("rpcAdr",MySqlDbType.VarChar,10)
                };
            parameters[0].Value = devAdr;
            parameters[1].Value = pcAdr;
            DbHelperMySQL.RunProcedure("PcPlateIdentify_Delete", out rowsAffected, parameters);
            // Returns the affected-row count written by the helper through the out parameter, not
            // the helper's return value.
            return rowsAffected;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList()
        {
            return DbHelperMySQL.RunProcedure("PcPlateIdentify_GetList", null, "ds");
        }
        /// <summary>
        /// 根据ParkID获得数据列表
        /// </summary>
        public DataSet GetListByParkID(string ParkID)
        {
            MySqlParameter[] parameter = {
                    new MySqlParameter("rParkID",MySqlDbType.VarChar)
                };
            parameter[0].Value = ParkID;
            return DbHelperMySQL.RunProcedure("PcPlateIdentify_GetListByParkID_ZZW", parameter, "ds");
        }
        /// <summary>
        /// 获得根据PC端地址获取自助车牌的IP
        /// </summary>
        public DataSet GetListIP(string PCAdr)
        {
            MySqlParameter[] parameter = {
                    new MySqlParameter("rPCAdr",MySqlDbType.VarChar,10)
                };
            parameter[0].Value = PCAdr;
            // Shares the rPCAdr parameter with GetListIP_ZZW below; the two differ only in the
            // procedure they call.
            return DbHelperMySQL.RunProcedure("PcPlateIdentify_GetListIP", parameter, "ds");
        }
        /// <summary>
        /// 根据停车场ID获取IP地址
        /// </summary>
        public DataSet GetListIP_ZZW(string PCAdr)
        {
            MySqlParameter[] parameter = {
                    new MySqlParameter("rPCAdr",MySqlDbType.VarChar,10)
                };
            parameter[0].Value = PCAdr;
            return DbHelperMySQL.RunProcedure("PcPlateIdentify_GetListIP_ZZW", parameter, "ds");
        }

        /// <summary>
        /// 获得根据设备地址获取自助车牌的IP
        /// </summary>		
        public DataSet GetList(string devAdr)
        {
            // Overloads the parameterless GetList: that one lists every record, while this one
            // filters by device address through a different procedure.
            MySqlParameter[] parameter = {
                    new MySqlParameter("rDevAdr",MySqlDbType.VarChar,10)
                };
            parameter[0].Value = devAdr;
            return DbHelperMySQL.RunProcedure("Pcplateidentify_GetIpByAdr_ZCY", parameter, "ds");
        }

        /// <summary>
        /// 获得数据实体
        /// </summary>
        public PMS.Model.hardwareSetting.PcPlateIdentify GetModel(string devAdr)
        {
            MySqlParameter[] parameter = {
                    new MySqlParameter("rdevAdr",MySqlDbType.VarChar,10)
                };
            parameter[0].Value = devAdr;
            // The model is created up front but returned only if a row exists; otherwise the
            // method returns null.
            PMS.Model.hardwareSetting.PcPlateIdentify pcPlateIdentify = new PMS.Model.hardwareSetting.PcPlateIdentify();
            DataSet ds;
            ds = DbHelperMySQL.RunProcedure("PcPlateIdentify_GetModel_WJ", parameter, "ds");
            if (ds.Tables[0].Rows.Count > 0)
            {
                // An empty id (database NULL) leaves id at its default instead of reaching
                // int.Parse.
                if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    pcPlateIdentify.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                pcPlateIdentify.videoCode = ds.Tables[0].Rows[0]["videoCode"].ToString();
                pcPlateIdentify.devAdr = ds.Tables[0].Rows[0]["devAdr"].ToString();
                pcPlateIdentify.devIP = ds.Tables[0].Rows[0]["devIP"].ToString();
                pcPlateIdentify.msg = ds.Tables[0].Rows[0]["msg"].ToString();
                // The serial number is lower-cased, so "AB12" comes back as "ab12" and comparisons
                // against it need lower case.
                pcPlateIdentify.CameraSerialno = ds.Tables[0].Rows[0]["CameraSerialno"].ToString().ToLower();
                // ParkID and CameraType are read only when the procedure's result includes those
                // columns, so a result set without them still maps.
                if (ds.Tables[0].Columns.Contains("ParkID"))
                {
                    pcPlateIdentify.ParkID = ds.Tables[0].Rows[0]["ParkID"].ToString();
                }
                if (ds.Tables[0].Columns.Contains("CameraType"))
                {
                    // Unlike id, CameraType has no empty check, so a NULL in that column makes
                    // int.Parse throw to the caller.
                    pcPlateIdentify.CameraType = int.Parse(ds.Tables[0].Rows[0]["CameraType"].ToString());
                }
                return pcPlateIdentify;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 根据设备IP、视频编码、PC地址与摄像机序列号获取设备地址
        /// </summary>
        public DataSet GetDevAdr(string devIP, string VideoCode, string pcAdr, string CameraSerialno)
        {
            // All four values go to a single procedure that looks up the device address; its
            // DataSet is returned unprocessed.
            MySqlParameter[] parameter = {
                    new MySqlParameter("rdevIP",MySqlDbType.VarChar,50),
                    new MySqlParameter("rvideoCode",MySqlDbType.VarChar,50),
                    new MySqlParameter("rpcAdr",MySqlDbType.VarChar,50),
                    new MySqlParameter("rCameraSerialno",MySqlDbType.VarChar)
                };
            parameter[0].Value = devIP;
            parameter[1].Value = VideoCode;
            parameter[2].Value = pcAdr;
            parameter[3].Value = CameraSerialno;
            return DbHelperMySQL.RunProcedure("PcPlateIdentify_GetDevAdr_C_WJ", parameter, "ds");
        }

        /// <summary>
        /// 修改自助车牌识别设备状态到掉线
        /// </summary>
        public int UpdateDevDownTime(string devAdr)
        {
            MySqlParameter[] parameter = {
                    new MySqlParameter("rdevAdr",MySqlDbType.VarChar)
                };
            parameter[0].Value = devAdr;
            // Returns the helper's integer result for this procedure.
            return DbHelperMySQL.RunProcedure("Devconndevinfo_UpdateDownTime_ZJD", parameter);
        }
        /// <summary>
        /// 根据摄像机IP地址获取停车场ID
        /// </summary>
        public string GerParkIdByDevIP(string devIP)
        {
            // Starts empty, so a null DataSet, a result with no tables or one with no rows all
            // yield string.Empty.
            string parkId = string.Empty;
            MySqlParameter[] parameter = {
                    new MySqlParameter("rdevIP",MySqlDbType.VarChar,50)
                };
            parameter[0].Value = devIP;
            DataSet ds = DbHelperMySQL.RunProcedure("Pcplateidentify_GetParkIDByDevIP_C_WJ", parameter, "ds");
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // Only the first column of the first row is read.
                parkId = ds.Tables[0].Rows[0][0].ToString();
            }
            return parkId;
        }
        /// <summary>
        /// 修改摄像机上线与下线状态
        /// </summary>
        /// <param name="ipaddr1"></param>
        /// <param name="cam_id"></param>
        public void UpdateDevDownTime(string ipaddr1, string cam_id)
        {
            // This overload calls a different procedure keyed by IP and camera id and returns
            // nothing, so the caller cannot see its outcome.
            MySqlParameter[] parameter = {
                    new MySqlParameter("ripaddr1",MySqlDbType.VarChar),
                    new MySqlParameter("rcam_id",MySqlDbType.VarChar)
                };
            parameter[0].Value = ipaddr1;
            parameter[1].Value = cam_id;
            DbHelperMySQL.RunProcedure("Devconndevinfo_UpdateDownTime_Tao", parameter);
        }
    }
}
