/*
 * Reads and writes the CouponBargainInfoTemp table, mostly through named stored procedures called
 * via DbHelperMySQL.RunProcedure, plus one plain select in GetList. Parameter names must match the
 * procedures' own parameter names, and the int-returning methods pass back the procedure's out
 * value unchanged. Add is the exception: it calls RunProcedureSW and decides success from the
 * first cell of the returned result set, where "0" means success. The class keeps no state, so
 * each call stands alone.
 */
using System;
using System.Data;
using PMS.DBUtility;
using MySql.Data.MySqlClient;
using System.Text;
using PMS.Model.businessSetting;
using IDAL.businessSetting;
namespace MySqlDAL.businessSetting
{
    /// <summary>
    /// 数据访问类:CouponBargainInfoTemp
    /// </summary>
    public class CouponBargainInfoTemp: ICouponBargainInfoTemp
    {
   
        #region 新增优惠券
        /// <summary>
        /// 新增优惠券
        /// </summary>
        /// <param name="model">CouponBargainInfoTemp</param>
        /// <returns></returns>
        public int AddCoupon(PMS.Model.businessSetting.CouponBargainInfoTemp model)
        {
            // Starts at 0 and is replaced by the out value that RunProcedure returns.
            int result = 0;
            // Seventeen parameters with their declared sizes: AddMsg2 allows 70 characters,
            // vipcardid 20 and parkid 45, while the other strings allow 50.
            MySqlParameter[] parameters =
                {
					new MySqlParameter("rserialNum", MySqlDbType.VarChar,50),
					new MySqlParameter("rtckCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rname", MySqlDbType.VarChar,50),
					new MySqlParameter("rCouponNum", MySqlDbType.Int32,11),
					new MySqlParameter("rPrice", MySqlDbType.Float,8),
					new MySqlParameter("rTotalMoney", MySqlDbType.Float,8),
					new MySqlParameter("rDealTime", MySqlDbType.DateTime),
                    new MySqlParameter("rTime", MySqlDbType.Int32, 11),
					new MySqlParameter("rAddMsg1", MySqlDbType.VarChar,50),
					new MySqlParameter("rAddMsg2", MySqlDbType.VarChar,70),
					new MySqlParameter("rAddMsg3", MySqlDbType.VarChar,50),
					new MySqlParameter("rAddMsg4", MySqlDbType.VarChar,50),
					new MySqlParameter("rAddMsg5", MySqlDbType.VarChar,50),
                    new MySqlParameter("rcouponId",MySqlDbType.Int32,11),
                    new MySqlParameter("raddMonId",MySqlDbType.Int32,11),
                    new MySqlParameter("rvipcardid",MySqlDbType.VarChar,20),
                    new MySqlParameter("rparkid",MySqlDbType.VarChar,45)
                 };
            // The i++ sequence fills the array in declared order, so a new parameter must have its
            // assignment inserted at the same position.
            int i = 0;
            parameters[i++].Value = model.serialNum;
            parameters[i++].Value = model.tckCode;
            parameters[i++].Value = model.name;
            parameters[i++].Value = model.CouponNum;
            parameters[i++].Value = model.Price;
            parameters[i++].Value = model.TotalMoney;
            parameters[i++].Value = model.DealTime;
            parameters[i++].Value = model.Time;
            parameters[i++].Value = model.AddMsg1;
            parameters[i++].Value = model.AddMsg2;
            parameters[i++].Value = model.AddMsg3;
            parameters[i++].Value = model.AddMsg4;
            parameters[i++].Value = model.AddMsg5;
            parameters[i++].Value = model.CouponId;
            parameters[i++].Value = model.AddMonId;
            parameters[i++].Value = model.Vipcardid;
            parameters[i++].Value = model.ParkID;
            // The procedure's out value is returned unchanged; what it means is decided by the
            // procedure.
            DbHelperMySQL.RunProcedure("CouponBargainInfoTemp_ADD_C_WJ", out result, parameters);
            return result;
        }
        #endregion

        #region 添加
        /// <summary>
        /// 添加
        /// </summary>
        /// <returns></returns>
        public int AddTwo(PMS.Model.businessSetting.CouponBargainInfoTemp model)
        {
            // Sends only the first seven fields. Time, the AddMsg fields and the coupon, card and
            // park values are not passed, so the procedure handles them on its own.
            int result = 0;
            MySqlParameter[] parameters =
                {
					new MySqlParameter("rserialNum", MySqlDbType.VarChar,50),
					new MySqlParameter("rtckCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rname", MySqlDbType.VarChar,50),
					new MySqlParameter("rCouponNum", MySqlDbType.Int32,11),
					new MySqlParameter("rPrice", MySqlDbType.Float,8),
					new MySqlParameter("rTotalMoney", MySqlDbType.Float,8),
					new MySqlParameter("rDealTime", MySqlDbType.DateTime),
                 };
            parameters[0].Value = model.serialNum;
            parameters[1].Value = model.tckCode;
            parameters[2].Value = model.name;
            parameters[3].Value = model.CouponNum;
            parameters[4].Value = model.Price;
            parameters[5].Value = model.TotalMoney;
            parameters[6].Value = model.DealTime;
            DbHelperMySQL.RunProcedure("CouponBargainInfoTemp_ADD_LY", out result, parameters);
            return result;
        }
        #endregion

        #region 根据流水号查询
        /// <summary>
        /// 根据流水号查询
        /// </summary>
        /// <param name="seriNum"></param>
        /// <returns></returns>
        public DataSet GetListbySeriNum(string seriNum)
        {
            MySqlParameter[] parameters = { 
                                            new MySqlParameter("rserialNum", MySqlDbType.VarChar, 50)
                                          };
            // Binds the serial number to the single parameter of the lookup procedure.
            parameters[0].Value = seriNum;
            // The third argument names the returned DataTable "CouponBargainInfoTemp", so callers
            // can read it by that name or by index 0.
            return DbHelperMySQL.RunProcedure("CouponBargainInfoTemp_GetList_TY", parameters, "CouponBargainInfoTemp");
        }
        #endregion

        #region 根据addmonId查询重复生成优惠券信息
        /// <summary>
        /// 根据addmonid加钱记录查重复生成优惠券信息
        /// </summary>
        /// <param name="addMonId"></param>
        /// <returns></returns>
        public DataSet GetListByAddMonId(int addMonId)
        {
            MySqlParameter[] parameters = { 
                                            new MySqlParameter("raddMonId", MySqlDbType.Int32,11)
                                          };
            parameters[0].Value = addMonId;
            // The result table here is named "ds", unlike GetListbySeriNum, so callers that look
            // tables up by name must use this name.
            return DbHelperMySQL.RunProcedure("CouponBargainInfoTemp_GetListByAddMonId_TY", parameters, "ds");    
        }
        #endregion

        #region 根据ID删除数据
        /// <summary>
        /// 根据ID删除数据
        /// </summary>
        public int DeleteById(int id)
        {
            // Receives the out value from the delete procedure and returns it to the caller.
            int result = 0;
            MySqlParameter[] parameters = { 
                                            new MySqlParameter("rid", MySqlDbType.Int32,11)
                                          };
            parameters[0].Value = id;
            // Only the row id is sent; which rows are removed, and what the out value reports, is
            // defined by the procedure.
            DbHelperMySQL.RunProcedure("CouponBargainInfoTemp_DeleteById_TY", out result, parameters);
            return result;
        }
        #endregion

        #region 根据ID更新临时表的优惠券（u）打印出去的
        /// <summary>
        /// 根据ID更新临时表的优惠券（u）打印出去的
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int UpdateById(int id)
        {
            int result = 0;
            MySqlParameter[] parameters = { 
                                            new MySqlParameter("rid", MySqlDbType.Int32,11)
                                          };
            parameters[0].Value = id;
            // Only the id is sent; which columns change is defined by the procedure, and its out
            // value is returned as is.
            DbHelperMySQL.RunProcedure("CouponBargainInfoTemp_UpdateById_TY", out result, parameters);
            return result;
        }
        #endregion
        #region 获得数据列表

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Unlike the history table's list, this select includes the id and StatTag columns.
            strSql.Append("select id,serialNum,tckCode,name,CouponNum,Price,TotalMoney,DealTime,StatTag,AddMsg1,AddMsg2,AddMsg3,AddMsg4,AddMsg5 ");
            strSql.Append(" FROM CouponBargainInfoTemp ");
            // Same rule as the history list: blank text returns all rows, and any other text is
            // spliced in after " where ".
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperMySQL.Query(strSql.ToString());
        }

        #endregion
        #region 新增优惠券表
        /// <summary>
        /// 新增优惠券
        /// </summary>
        /// <param name="model">PMS.Model.businessSetting.CouponBargainInfoTemp</param>
        /// <returns>true:添加成功</returns>
        public bool Add(PMS.Model.businessSetting.CouponBargainInfoTemp model)
        {
            // Every failure, including a database exception, ends in false, so callers cannot tell
            // an error from a rejected insert.
            try
            {
                // No sizes are given here, and Price and TotalMoney are typed Decimal, whereas
                // AddCoupon sends them as Float.
                MySqlParameter[] parameters =
                    {
					new MySqlParameter("rserialNum", MySqlDbType.VarChar),
					new MySqlParameter("rtckCode", MySqlDbType.VarChar),
					new MySqlParameter("rname", MySqlDbType.VarChar),
					new MySqlParameter("rCouponNum",MySqlDbType.Int32),
					new MySqlParameter("rPrice", MySqlDbType.Decimal),
					new MySqlParameter("rTotalMoney", MySqlDbType.Decimal),
					new MySqlParameter("rStatTag", MySqlDbType.Int32),
					new MySqlParameter("rDealTime", MySqlDbType.DateTime),
					new MySqlParameter("rAddMsg1", MySqlDbType.VarChar),
					new MySqlParameter("rAddMsg2", MySqlDbType.VarChar),
					new MySqlParameter("rAddMsg3", MySqlDbType.VarChar),
					new MySqlParameter("rAddMsg4", MySqlDbType.VarChar),
					new MySqlParameter("rAddMsg5", MySqlDbType.VarChar)
                    };
                parameters[0].Value = model.serialNum;
                parameters[1].Value = model.tckCode;
                parameters[2].Value = model.name;
                parameters[3].Value = model.CouponNum;
                parameters[4].Value = model.Price;
                parameters[5].Value = model.TotalMoney;
                parameters[6].Value = model.StatTag;
                parameters[7].Value = model.DealTime;
                parameters[8].Value = model.AddMsg1;
                parameters[9].Value = model.AddMsg2;
                parameters[10].Value = model.AddMsg3;
                parameters[11].Value = model.AddMsg4;
                parameters[12].Value = model.AddMsg5;
                int result = 0;
                // The out value result is not used; success is judged only from the returned
                // DataSet.
                DataSet ds = DbHelperMySQL.RunProcedureSW("CouponBargainInfoTemp_Add_ZZW", out result, parameters);
                // A null DataSet counts as failure.
                if (ds == null)
                {
                    return false;
                }
                else
                {
                    // Only a first cell of "0" counts as success, and any other value gives false.
                    // An empty result table makes Rows[0] throw, which the catch block turns into
                    // false.
                    if (ds.Tables[0].Rows[0][0].ToString() == "0")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                }



            }
            catch
            {
                return false;
            }
        }

        #endregion



    }
}
