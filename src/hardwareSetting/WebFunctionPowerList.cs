/*
 * Returns the dataset of the WebFunctionPower_GetListByPage_ZZW procedure for a model's ParentID
 * and a language code.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using PMS.DBUtility;
namespace MySqlDAL.hardwareSetting
{
	/// <summary>
	/// 功能权限
	/// </summary>
	public class WebFunctionPowerList
	{
		public WebFunctionPowerList()
		{}
        #region  BasicMethod

        #region 列表
        /// <summary>
        ///列表
        /// </summary>
        public DataSet GetListByPage(PMS.Model.hardwareSetting.WebFunctionPower model, int lan = 0)
        {
            #region  参数组装
            MySqlParameter[] parameters = {
					new MySqlParameter("rParentID", MySqlDbType.VarChar),
					new MySqlParameter("rlan", MySqlDbType.Int32,4)};
            // The running index fills values in array order, so any new parameter must take the
            // same position in the array and in the assignments.
            int i = 0;
            parameters[i++].Value = model.ParentID;
            parameters[i++].Value = lan;
            #endregion
            string strP = "WebFunctionPower_GetListByPage_ZZW";////创建行的处理模块名
            int result = 0;
            IDataParameter[] parametersP = parameters;
            return DbHelperMySQL.RunProcedureSW(strP, ref result, parametersP);
        }
        #endregion
        #endregion  BasicMethod

    }
}
