/*
 * Inserts one AddMonToTckDealInfo record by calling AddMonToTckDealInfo_ADD_YS with four fields
 * from the model, and reports success as a bool.
 */
using IDAL.parkCharges;
using System;
using MySql.Data.MySqlClient;
using PMS.Model.parkCharges;
using PMS.DBUtility;

namespace MySqlDAL.parkCharges
{
    /// <summary>
    /// 数据访问类:AddMonToTckDealInfo
    /// </summary>
    public class AddMonToTckDealInfo : IAddMonToTckDealInfo
    {
        public AddMonToTckDealInfo()
        { }

        #region BasicMethod
        /// <summary>
        /// 添加账期对应的车票详细财务数据
        /// </summary>
        public bool Add(PMS.Model.parkCharges.AddMonToTckDealInfo model)
        {
            int returnVal;
            // tckCode, addMonLater, addMonUserCode and offLineTckNum are sent in this order, and
            // no id is supplied.
            MySqlParameter[] parameters = {
					new MySqlParameter("rtckCode", MySqlDbType.VarChar,50),
					new MySqlParameter("raddMonLater", MySqlDbType.Decimal,9),
					new MySqlParameter("raddMonUserCode", MySqlDbType.VarChar,10),
					new MySqlParameter("roffLineTckNum", MySqlDbType.VarChar,50)};
            parameters[0].Value = model.tckCode;
            parameters[1].Value = model.addMonLater;
            parameters[2].Value = model.addMonUserCode;
            parameters[3].Value = model.offLineTckNum;

            string procedureName = "AddMonToTckDealInfo_ADD_YS";
            // Success requires the int returned by this RunProcedure overload to be exactly 1. A
            // result of 0 or any other count returns false.
            return (DbHelperMySQL.RunProcedure(procedureName, out returnVal, parameters) == 1);
        }
        #endregion BasicMethod

        #region ExtensionMethod
        #endregion ExtensionMethod
    }
}
