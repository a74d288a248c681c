/*
 * Wraps MySQL stored procedures that read and update ticket display settings, such as the ticket
 * count and image address, plus one registration-code check. Update and UpdateFive run their
 * procedure through RunProcedureSW and treat the text "0" in the first cell of the first table as
 * success. Exists treats "1" as found. The two GetList methods return the procedure's DataSet
 * unchanged, with its first table named "ds". Only UpdateFive checks the returned DataSet for
 * null; the other methods read row 0 directly and throw if it is missing.
 */
using IDAL.sysSetting;
using PMS.Model.sysSetting;

using PMS.DBUtility;
using MySql.Data.MySqlClient;
using System;
using System.Data;

namespace MySqlDAL.sysSetting
{
    /// <summary>
	/// 数据访问类:InitTktInfo
	/// </summary>
    public class InitTktInfo : IInitTktInfo
    {

        #region
        /// <summary>
        /// Returns true only when the procedure's first result cell reads "0". Any other value
        /// gives false, and the out result is not used.
        /// </summary>
        public bool Update(int tckNum, string imageAdr, int isStat)
        {
            int result;
            MySqlParameter[] parameters = {
					new MySqlParameter("rtckNum", MySqlDbType.Int32),
                    new MySqlParameter("rimageAdr", MySqlDbType.VarChar,100),
                    new MySqlParameter("risStat", MySqlDbType.Int32)
                                           };
            parameters[0].Value = tckNum;
            parameters[1].Value = imageAdr;
            parameters[2].Value = isStat;

            // Reading Rows[0][0] assumes the procedure returns at least one row. An empty result
            // throws, and the exception reaches the caller.
            if (DbHelperMySQL.RunProcedureSW("InitTktInfo_Update_YS", out result, parameters).Tables[0].Rows[0][0].ToString() == "0")
            {//存储过程执行后获取返回结果
                return true;
            }
            else
            {
                return false;
            }
        }

        public DataSet GetList()
        {
            // The procedure takes no arguments, so null is passed for the parameter list.
            return DbHelperMySQL.RunProcedure("InitTktInfo_GetList_YS", null, "ds");
        }

        /// <summary>
        /// Returns true only when the first result cell is "1". The parameter is declared VarChar
        /// with no length.
        /// </summary>
        public bool Exists(string code)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rregisterCode", MySqlDbType.VarChar)
                                           };
            parameters[0].Value = code;

            if (DbHelperMySQL.RunProcedureSW("UP_RegisterInfo_Exists", out int result, parameters).Tables[0].Rows[0][0].ToString() == "1")
            {//存储过程执行后获取返回结果
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region
        /// <summary>
        /// 卡片尾部图标显示数目，及图片地址
        /// </summary>
        public DataSet GetListDN()
        {
            // Uses a different procedure than GetList and returns its DataSet as it is.
            return DbHelperMySQL.RunProcedure("InitTktInfo_GetList_MELVANOR", null, "ds");
        }

        /// <summary>
        /// Like Update but also sends a discount count and a currency symbol. Success is again a
        /// first cell of "0".
        /// </summary>
        public bool UpdateFive(int tckNum, string imageAdr, int isStat, int discountNum, string currencySymbol)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rtckNum", MySqlDbType.Int32),
                    new MySqlParameter("rimageAdr", MySqlDbType.VarChar),
                    new MySqlParameter("risStat", MySqlDbType.Int32),
                                          new MySqlParameter("rdiscountNum", MySqlDbType.Int32),
                    new MySqlParameter("rcurrencySymbol", MySqlDbType.VarChar),
                     new MySqlParameter("rPicturePath", MySqlDbType.VarChar)
                                           };
            parameters[0].Value = tckNum;
            parameters[1].Value = imageAdr;
            parameters[2].Value = isStat;
            parameters[3].Value = discountNum;
            parameters[4].Value = currencySymbol;
            // rPicturePath is always sent as an empty string, so this method never sets a picture
            // path.
            parameters[5].Value = "";

            DataSet CountSet;
            // A null DataSet from the helper gives false here. A DataSet without rows would still
            // throw at Rows[0].
            if ((CountSet = DbHelperMySQL.RunProcedureSW("InitTktInfo_Update_MELVANOR", out int result, parameters)) != null)
            {
                if (CountSet.Tables[0].Rows[0][0].ToString() == "0")
                {//存储过程执行后获取返回结果
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        #endregion
    }
}
