/*
 * Reads and writes parking-charge coupon records and their cloud-side companions in MySQL: coupon
 * rows, discount header rows, discount time points, header-to-coupon bindings, and extension rows
 * keyed by car number. Each write method fills a positional MySqlParameter array from a model and
 * calls a stored procedure through DbHelperMySQL.RunProcedureSW. A write succeeds only when the
 * first cell of the first returned table reads "0". Read methods call DbHelperMySQL.RunProcedure
 * and turn rows into models through DataRowToModel or
 * DataRowToModel_T_Trade_CouponInfo_LTFreeInfo. The class holds no state, and no call depends on
 * another having run first.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using PMS.DBUtility;
using System.Collections.Generic;
using Common;
using PMS.Model.parkCharges;
namespace MySqlDAL.parkCharges
{
	/// <summary>
	/// 数据访问类:T_Trade_CouponInfo
	/// </summary>
	public class T_Trade_CouponInfo:IDAL.parkCharges.IT_Trade_CouponInfo
	{
		/// <summary>
		/// The class has no fields, so a fresh instance behaves the same as a reused one.
		/// </summary>
		public T_Trade_CouponInfo()
		{}
		#region  BasicMethod

		#region  ExtensionMethod

        /// <summary>
        /// 根据trans_serialNum更新一条数据
        /// </summary>
        public bool Update(PMS.Model.parkCharges.T_Trade_CouponInfo model)
        {
            // Returns true only when the procedure reports success. A null DataSet, any status
            // other than "0", or any exception all give false, so a caller cannot tell these
            // failures apart.
            try
            {
                // aa is passed by reference to RunProcedureSW, but its value is not read after the
                // call.
                int aa = 0;
                // Parameter names have to match the stored procedure's argument names. Values are
                // assigned by array index below, so the order here and the index assignments must
                // change together.
                MySqlParameter[] parameters ={
					new MySqlParameter("rtrans_serialNum", MySqlDbType.VarChar,45),
					new MySqlParameter("ractual_coupon_amount", MySqlDbType.Decimal,18),
					new MySqlParameter("ractual_coupon_time", MySqlDbType.Int16),
					new MySqlParameter("ractual_coupon_discount", MySqlDbType.Decimal,18),
                    new MySqlParameter("rserialNum", MySqlDbType.VarChar,45)
                };
                parameters[0].Value = model.trans_serialNum;
                parameters[1].Value = model.actual_coupon_amount;
                parameters[2].Value = model.actual_coupon_time;
                parameters[3].Value = model.actual_coupon_discount;
                // serialNum and trans_serialNum are separate arguments. The procedure receives
                // both, with the serial number in the last slot.
                parameters[4].Value = model.serialNum;
                DataSet ds = DbHelperMySQL.RunProcedureSW("T_Trade_CouponInfo_Update_Tao", ref aa, parameters);
                if (ds == null)
                    return false;
                // The status is compared as text, so a returned integer 0 and a string "0" both
                // pass. A return of 1 or "-1" gives false. An empty first table throws here and
                // lands in the catch below.
                if (ds.Tables[0].Rows[0][0].ToString() == "0")//成功
                {
                    return true;
                }
                return false;
            }
            catch
            {
                // The exception is dropped without logging, unlike the header, time-point, binding
                // and extension inserts, which pass it to ExLog.
                return false;
            }
        }


        /// <summary>
        /// 增加一条数据(供云端使用)
        /// </summary>
        public int Add_Cloud(PMS.Model.parkCharges.T_Trade_CouponInfo model)
        {
            // Uses the same success rule as Update but returns 1 for success and 0 for any
            // failure, null result or exception.
            try
            {
                int aa = 0;
                // Builds twenty-one parameters, indexes 0 to 20. Each position is bound by a fixed
                // index in the assignments below.
                MySqlParameter[] parameters ={
					new MySqlParameter("rserialNum", MySqlDbType.VarChar,45),
					new MySqlParameter("rtrans_serialNum", MySqlDbType.VarChar,45),
					new MySqlParameter("rparkId", MySqlDbType.VarChar,20),
					new MySqlParameter("rcar_no", MySqlDbType.VarChar,10),
					new MySqlParameter("rcoupon_amount", MySqlDbType.Decimal,9),
					new MySqlParameter("rcoupon_time", MySqlDbType.Int16),
					new MySqlParameter("rcoupon_discount", MySqlDbType.Decimal,18),
					new MySqlParameter("rstatus", MySqlDbType.Int16,6),
					new MySqlParameter("ractual_coupon_amount", MySqlDbType.Decimal,18),
					new MySqlParameter("ractual_coupon_time", MySqlDbType.Int16),
					new MySqlParameter("ractual_coupon_discount", MySqlDbType.Decimal,18),
					new MySqlParameter("ruse_time", MySqlDbType.VarChar,45),
					new MySqlParameter("raddmonId", MySqlDbType.VarChar,45),
                    new MySqlParameter("rcoupon_rateId", MySqlDbType.VarChar,30),
                    new MySqlParameter("rDiscountType", MySqlDbType.Int16,6),
                    new MySqlParameter("rDisTimeType", MySqlDbType.Int16,6),
                    new MySqlParameter("rCanUseTmForFree", MySqlDbType.Int16,6),
                    new MySqlParameter("rMerchantName", MySqlDbType.VarChar,50),
                    new MySqlParameter("rDiscountTypeName", MySqlDbType.VarChar,50),
                    new MySqlParameter("rEmploymentsName", MySqlDbType.VarChar,50),
                    new MySqlParameter("rRelieveTm", MySqlDbType.VarChar,50)
                };
                // Each fixed index must point at the parameter of the same name above. Adding a
                // field in the middle means renumbering every later assignment.
                parameters[0].Value = model.serialNum;
                parameters[1].Value = model.trans_serialNum;
                parameters[2].Value = model.parkId;
                parameters[3].Value = model.car_no;
                parameters[4].Value = model.coupon_amount;
                parameters[5].Value = model.coupon_time;
                parameters[6].Value = model.coupon_discount;
                parameters[7].Value = model.status;
                parameters[8].Value = model.actual_coupon_amount;
                parameters[9].Value = model.actual_coupon_time;
                parameters[10].Value = model.actual_coupon_discount;
                parameters[11].Value = model.use_time;
                parameters[12].Value = model.addmonId;
                parameters[13].Value = model.coupon_rateId;
                parameters[14].Value = model.DiscountType;
                parameters[15].Value = model.DisTimeType;
                parameters[16].Value = model.CanUseTmForFree;
                parameters[17].Value = model.MerchantName;
                parameters[18].Value = model.DiscountTypeName;
                parameters[19].Value = model.EmploymentsName;
                parameters[20].Value = model.RelieveTm;
                DataSet ds = DbHelperMySQL.RunProcedureSW("T_Trade_CouponInfo_Add_Cloud_Tao", ref aa, parameters);
                if (ds == null)
                    return 0;
                // Success is again the text "0" in the first cell of the first table. Any other
                // value is reported as 0, not passed on to the caller.
                if (ds.Tables[0].Rows[0][0].ToString() == "0")//成功
                {
                    return 1;
                }
                return 0;
            }
            catch
            {
                // Exceptions are not logged here, so an insert failure shows only as a 0 result.
                return 0;
            }            
        }

        /// <summary>
        /// 得到一个对象实体
        /// 根据transid流水(入场时间)
        /// </summary>
        public PMS.Model.parkCharges.T_Trade_CouponInfo GetModel(string serialNum)
        {
            // Looks up coupons by the transaction serial number passed in as serialNum, not by the
            // coupon's own serialNum.
            MySqlParameter[] parameters ={
					new MySqlParameter("rtrans_serialNum", MySqlDbType.VarChar,45)
            };
            parameters[0].Value = serialNum;
            DataSet ds = DbHelperMySQL.RunProcedure("T_Trade_CouponInfo_GetModel_Tao", parameters, "ds");
            // Only the first returned row is mapped and any later rows are ignored. GetModel_List
            // returns all of them. When there are no rows, the result is null rather than an empty
            // model.
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.parkCharges.T_Trade_CouponInfo DataRowToModel(DataRow row)
        {
            // A null row yields a model with only its default values, never null.
            PMS.Model.parkCharges.T_Trade_CouponInfo model = new PMS.Model.parkCharges.T_Trade_CouponInfo();
            if (row != null)
            {
                // A NULL column reads back as DBNull, and DBNull.ToString() is "". The checks
                // against "" therefore skip NULL numeric columns, so the model keeps its default
                // instead of int.Parse throwing. The id, serialNum, trans_serialNum, use_time,
                // car_no, addmonId, parkId, stattag, coupon and actual_coupon columns, and status,
                // are indexed without a Contains check, so each must exist in the result set.
                if (row["id"] != null && row["id"].ToString() != "")
                {
                    model.id = int.Parse(row["id"].ToString());
                }
                // String columns take no empty check, so a NULL value becomes "" on the model, not
                // null.
                if (row["serialNum"] != null)
                {
                    model.serialNum = row["serialNum"].ToString();
                }
                if (row["trans_serialNum"] != null)
                {
                    model.trans_serialNum = row["trans_serialNum"].ToString();
                }
                if (row["use_time"] != null)
                {
                    model.use_time = row["use_time"].ToString();
                }
                if (row["car_no"] != null)
                {
                    model.car_no = row["car_no"].ToString();
                }
                if (row["addmonId"] != null)
                {
                    model.addmonId = row["addmonId"].ToString();
                }
                if (row["parkId"] != null)
                {
                    model.parkId = row["parkId"].ToString();
                }
                // A non-empty value that is not an integer, such as "1.5", makes int.Parse throw.
                // The exception is not caught here.
                if (row["stattag"] != null && row["stattag"].ToString() != "")
                {
                    model.stattag = int.Parse(row["stattag"].ToString());
                }
                if (row["coupon_amount"] != null && row["coupon_amount"].ToString() != "")
                {
                    model.coupon_amount = decimal.Parse(row["coupon_amount"].ToString());
                }
                if (row["coupon_time"] != null && row["coupon_time"].ToString() != "")
                {
                    model.coupon_time = int.Parse(row["coupon_time"].ToString());
                }
                if (row["coupon_discount"] != null && row["coupon_discount"].ToString() != "")
                {
                    model.coupon_discount = decimal.Parse(row["coupon_discount"].ToString());
                }
                if (row["actual_coupon_amount"] != null && row["actual_coupon_amount"].ToString() != "")
                {
                    model.actual_coupon_amount = decimal.Parse(row["actual_coupon_amount"].ToString());
                }
                if (row["actual_coupon_time"] != null && row["actual_coupon_time"].ToString() != "")
                {
                    model.actual_coupon_time = int.Parse(row["actual_coupon_time"].ToString());
                }
                if (row["actual_coupon_discount"] != null && row["actual_coupon_discount"].ToString() != "")
                {
                    model.actual_coupon_discount = decimal.Parse(row["actual_coupon_discount"].ToString());
                }
                if (row["status"] != null && row["status"].ToString() != "")
                {
                    model.status = int.Parse(row["status"].ToString());
                }

                // This column is optional: when it is absent the model keeps its default, and when
                // it is NULL the model gets "".
                if (row.Table.Columns.Contains("coupon_rateId"))
                {
                    model.coupon_rateId = row["coupon_rateId"].ToString();
                }
                if (row.Table.Columns.Contains("DiscountType1") && row["DiscountType1"].ToString() != "")
                {
                    // When the column is present but NULL, the value arrives as "" and is
                    // skipped, as for the required columns, leaving the model default.
                    model.DiscountType = Convert.ToInt32(row["DiscountType1"].ToString());
                }
                // Handled like DiscountType1. Absent or NULL leaves the default. Any other value
                // must parse as an Int32, or Convert.ToInt32 throws.
                if (row.Table.Columns.Contains("DisTimeType") && row["DisTimeType"].ToString() != "")
                {
                    model.DisTimeType = Convert.ToInt32(row["DisTimeType"].ToString());
                }
                // There are three outcomes. If the column is missing, the value is -1. If it is
                // present but NULL, the model default is kept. If it is present with a value, the
                // value is parsed, so "1" gives 1. The -1 lets later code tell a result set
                // without the column from one that has it.
                if (row.Table.Columns.Contains("CanUseTmForFree"))//云端老代码兼容
                {
                    if (row["CanUseTmForFree"].ToString() != "")
                    {
                        model.CanUseTmForFree = Convert.ToInt32(row["CanUseTmForFree"].ToString());
                    }
                }
                else
                {
                    model.CanUseTmForFree = -1;
                }
                // When present, c_time must hold text DateTime.Parse accepts under the current
                // culture. A NULL value reads as "" and would throw.
                if (row.Table.Columns.Contains("c_time"))
                {
                    model.c_time = DateTime.Parse(row["c_time"].ToString());
                }

            }
            return model;
        }

        /// <summary>
        /// 增加优惠券或优惠活动信息头信息(供云端使用)
        /// </summary>
        public int Add_Cloud_BaseInfo(PMS.Model.parkCharges.T_PAK_DiscountInfo model)
        {
            // aa is declared outside the try, but like the others it is not read after the call.
            int aa = 0;
            try
            {
                MySqlParameter[] parameters ={
					new MySqlParameter("rT_PAK_DiscountInfoID", MySqlDbType.VarChar,50),
					new MySqlParameter("rRemark", MySqlDbType.VarChar,50),
					new MySqlParameter("rMTime", MySqlDbType.DateTime),
					new MySqlParameter("rmerchant_id", MySqlDbType.VarChar,50),
					new MySqlParameter("rAddMsg1", MySqlDbType.VarChar,50),
					new MySqlParameter("rAddMsg2", MySqlDbType.VarChar,50),
					new MySqlParameter("rAddMsg3", MySqlDbType.VarChar,50),
					new MySqlParameter("rName", MySqlDbType.VarChar,50),
					new MySqlParameter("rCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rSerialNum", MySqlDbType.VarChar,50),
					new MySqlParameter("rTypeID", MySqlDbType.VarChar,50),
					new MySqlParameter("rUserID", MySqlDbType.VarChar,50),
					new MySqlParameter("rValidityStartTm", MySqlDbType.DateTime),
					new MySqlParameter("rValidityEndTm", MySqlDbType.DateTime),
                    new MySqlParameter("rDealTag", MySqlDbType.Int16,6)};//0待处理 1已处理
                // Post-increment binds the first value to index 0 before i becomes 1. After the
                // fifteen assignments, i equals 15, the array length. One extra assignment would
                // throw IndexOutOfRangeException, which is logged below and gives 0.
                int i = 0;
                parameters[i++].Value = model.T_PAK_DiscountInfoID;
                parameters[i++].Value = model.Remark;
                parameters[i++].Value = model.MTime;
                parameters[i++].Value = model.merchant_id;
                parameters[i++].Value = model.AddMsg1;
                parameters[i++].Value = model.AddMsg2;
                parameters[i++].Value = model.AddMsg3;
                parameters[i++].Value = model.Name;
                parameters[i++].Value = model.Code;
                parameters[i++].Value = model.SerialNum;
                parameters[i++].Value = model.TypeID;
                parameters[i++].Value = model.UserID;
                parameters[i++].Value = model.ValidityStartTm;
                parameters[i++].Value = model.ValidityEndTm;
                parameters[i++].Value = model.DealTag;
                // Uses the same "0"-in-first-cell success test as the coupon insert.
                DataSet ds = DbHelperMySQL.RunProcedureSW("T_PAK_DiscountInfo_Add_Cloud_Tao", ref aa, parameters);
                if (ds == null)
                    return 0;
                if (ds.Tables[0].Rows[0][0].ToString() == "0")//成功
                {
                    return 1;
                }
                return 0;
            }
            catch (Exception ex)
            {
                // The full exception text is logged, and the caller still sees only 0.
                ExLog.ExceptionLog(ex.ToString());
                return 0;
            }
        }

        /// <summary>
        /// 增加优惠券或优惠活动的时间段信息(供云端使用)
        /// </summary>
        public int Add_Cloud_TimePoint(PMS.Model.parkCharges.T_PAK_DiscountType_TimePoint model)
        {
            // Stores one start/end time-point pair for a discount type and park. The times are
            // passed as strings, so no date conversion happens here.
            int aa = 0;
            try
            {
                MySqlParameter[] parameters ={
					new MySqlParameter("rT_PAK_DiscountTypeID", MySqlDbType.VarChar,50),
					new MySqlParameter("rParkId", MySqlDbType.VarChar,50),
					new MySqlParameter("rS_TimePoint", MySqlDbType.VarChar,50),
					new MySqlParameter("rE_TimePoint", MySqlDbType.VarChar,50)};
                // Uses the same positional i++ binding as the header insert, so the four
                // assignments must follow the declared parameter order.
                int i = 0;
                parameters[i++].Value = model.T_PAK_DiscountTypeID;
                parameters[i++].Value = model.ParkId;
                parameters[i++].Value = model.S_TimePoint;
                parameters[i++].Value = model.E_TimePoint;
                DataSet ds = DbHelperMySQL.RunProcedureSW("T_PAK_DiscountType_TimePoint_Add_Cloud_Tao", ref aa, parameters);
                if (ds == null)
                    return 0;
                // The procedure's status cell decides the result. A null DataSet also returns 0.
                if (ds.Tables[0].Rows[0][0].ToString() == "0")//成功
                {
                    return 1;
                }
                return 0;
            }
            catch (Exception ex)
            {
                // Failures are logged and reported as 0.
                ExLog.ExceptionLog(ex.ToString());
                return 0;
            }
        }

        /// <summary>
        /// 得到一批对象实体
        /// 根据transid流水(入场时间)
        /// </summary>
        public Dictionary<string, PMS.Model.parkCharges.T_Trade_CouponInfo> GetModel_List(string serialNum)
        {
            // Returns every coupon row for a transaction serial number, keyed by each coupon's own
            // serialNum. An empty result gives an empty dictionary, never null.
            MySqlParameter[] parameters ={
					new MySqlParameter("rtrans_serialNum", MySqlDbType.VarChar,45)
            };
            parameters[0].Value = serialNum;
            DataSet ds = DbHelperMySQL.RunProcedure("T_Trade_CouponInfo_GetModel_List_Tao", parameters, "ds");
            Dictionary<string, PMS.Model.parkCharges.T_Trade_CouponInfo> model = new Dictionary<string, PMS.Model.parkCharges.T_Trade_CouponInfo>();
            if (ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    PMS.Model.parkCharges.T_Trade_CouponInfo c_model = DataRowToModel(ds.Tables[0].Rows[i]);
                    // Rows that repeat a serialNum keep the first occurrence in result order. For
                    // example, rows A, B, A give two entries, and the second A is dropped. A NULL
                    // serialNum maps to "", so all such rows share the single "" key.
                    if (!model.ContainsKey(c_model.serialNum))
                    {
                        model.Add(c_model.serialNum, c_model);
                    }
                }
            }         
            return model;
        }

        /// <summary>
        /// 增加优惠活动与信息绑定的关系(供云端使用)
        /// </summary>
        public int Add_Cloud_Bind_BaseInfo(PMS.Model.parkCharges.T_Trade_CouponInfo_BscInfo model)
        {
            // Links a discount header ID to a coupon serial number through two positional
            // parameters. It returns 1 on a "0" status and 0 otherwise.
            int aa = 0;
            try
            {
                MySqlParameter[] parameters ={
					new MySqlParameter("rT_PAK_DiscountInfoID", MySqlDbType.VarChar,50),
					new MySqlParameter("rserialNum", MySqlDbType.VarChar,50)};
                int i = 0;
                parameters[i++].Value = model.T_PAK_DiscountInfoID;
                parameters[i++].Value = model.serialNum;
                DataSet ds = DbHelperMySQL.RunProcedureSW("T_Trade_CouponInfo_BscInfo_Add_Cloud_Tao", ref aa, parameters);
                if (ds == null)
                    return 0;
                if (ds.Tables[0].Rows[0][0].ToString() == "0")//成功
                {
                    return 1;
                }
                return 0;
            }
            catch (Exception ex)
            {
                // The exception is logged before 0 is returned.
                ExLog.ExceptionLog(ex.ToString());
                return 0;
            }
        }


        /// <summary>
        /// 增加优惠信息_扩展表(供云端使用)
        /// </summary>
        public int Add_LTFreeInfo_Cloud(PMS.Model.parkCharges.T_Trade_CouponInfo_LTFreeInfo model)
        {
            // Writes fourteen positional values for the extension row, including the display names
            // and RelieveTm that the read path below does not load.
            int aa = 0;
            try
            {
                MySqlParameter[] parameters ={
					new MySqlParameter("rLTFreeID", MySqlDbType.VarChar,50),
					new MySqlParameter("rCar_no", MySqlDbType.VarChar,20),
					new MySqlParameter("rDiscountTypeID", MySqlDbType.VarChar,30),
					new MySqlParameter("rStartTm", MySqlDbType.VarChar,30),
					new MySqlParameter("rEndTm", MySqlDbType.VarChar,30),
					new MySqlParameter("rMerchant", MySqlDbType.VarChar,30),
					new MySqlParameter("rStatus", MySqlDbType.Int16,6),
					new MySqlParameter("rEmploymentsId", MySqlDbType.VarChar,50),
					new MySqlParameter("rCTm", MySqlDbType.VarChar,30),
					new MySqlParameter("rParkId", MySqlDbType.VarChar,30),
					new MySqlParameter("rMerchantName", MySqlDbType.VarChar,50),
					new MySqlParameter("rDiscountTypeName", MySqlDbType.VarChar,50),
					new MySqlParameter("rEmploymentsName", MySqlDbType.VarChar,50),
					new MySqlParameter("rRelieveTm", MySqlDbType.VarChar,50)};
            // The fourteen i++ assignments must line up one-to-one with the parameters above. A
            // mismatch silently sends a value to the wrong argument.
            int i = 0;
                parameters[i++].Value = model.LTFreeID;
                parameters[i++].Value = model.Car_no;
                parameters[i++].Value = model.DiscountTypeID;
                parameters[i++].Value = model.StartTm;
                parameters[i++].Value = model.EndTm;
                parameters[i++].Value = model.Merchant;
                parameters[i++].Value = model.Status;
                parameters[i++].Value = model.EmploymentsId;
                parameters[i++].Value = model.CTm;
                parameters[i++].Value = model.ParkId;
                parameters[i++].Value = model.MerchantName;
                parameters[i++].Value = model.DiscountTypeName;
                parameters[i++].Value = model.EmploymentsName;
                parameters[i++].Value = model.RelieveTm;
                DataSet ds = DbHelperMySQL.RunProcedureSW("T_Trade_CouponInfo_LTFreeInfo_Add_Cloud_Tao", ref aa, parameters);
                if (ds == null)
                    return 0;
                // Success follows the same first-cell "0" rule used by every insert in this class.
                if (ds.Tables[0].Rows[0][0].ToString() == "0")//成功
                {
                    return 1;
                }
                return 0;
            }
            catch (Exception ex)
            {
                // Failures are logged and turned into 0.
                ExLog.ExceptionLog(ex.ToString());
                return 0;
            }
        }

        /// <summary>
        ///得到一个对象实体 优惠信息_扩展表
        /// </summary>
        public PMS.Model.parkCharges.T_Trade_CouponInfo_LTFreeInfo GetT_Trade_CouponInfo_LTFreeInfoModel(string inCarNo)
        {
            MySqlParameter[] parameters ={
					new MySqlParameter("rCar_no", MySqlDbType.VarChar,20)};
            parameters[0].Value = inCarNo;
            // Rows are looked up by car number. Only the first row is used, and no row gives null.
            DataSet ds = DbHelperMySQL.RunProcedure("T_Trade_CouponInfo_LTFreeInfo_GetModel_Tao", parameters, "ds");
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel_T_Trade_CouponInfo_LTFreeInfo(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        ///得到一个对象实体 优惠信息_扩展表
        /// </summary>
        public PMS.Model.parkCharges.T_Trade_CouponInfo_LTFreeInfo DataRowToModel_T_Trade_CouponInfo_LTFreeInfo(DataRow dr)
        {
            // A null row returns an empty model. A mapping failure returns null. Callers therefore
            // have three outcomes to handle.
            PMS.Model.parkCharges.T_Trade_CouponInfo_LTFreeInfo model = new PMS.Model.parkCharges.T_Trade_CouponInfo_LTFreeInfo();
            if (dr != null)
            {
                try
                {
                    // Only the ten columns read here reach the model. MerchantName,
                    // DiscountTypeName, EmploymentsName and RelieveTm keep their model defaults. A
                    // missing column makes the indexer throw, which the catch turns into null.
                    model.LTFreeID = dr["LTFreeID"].ToString();
                    model.ParkId = dr["parkId"].ToString();
                    model.Car_no = dr["car_no"].ToString();
                    model.Merchant = dr["Merchant"].ToString();
                    // status has no empty check. A NULL status reads as "", int.Parse throws, and
                    // the whole row maps to null.
                    model.Status = int.Parse(dr["status"].ToString());
                    model.StartTm = dr["StartTm"].ToString();
                    model.EndTm = dr["EndTm"].ToString();
                    model.DiscountTypeID = dr["DiscountTypeID"].ToString();
                    model.EmploymentsId = dr["EmploymentsId"].ToString();
                    model.CTm = dr["CTm"].ToString();
                    return model;
                }
                catch (Exception ex)
                {
                    // The exception is logged, and null is returned instead of a partly filled
                    // model.
                    ExLog.ExceptionLog(ex.ToString());
                    return null;
                }
            }
            else
            {
                // This path returns the default model, which differs from the null returned when
                // mapping fails.
                return model;
            }
        }
		#endregion  ExtensionMethod
		#endregion  BasicMethod
	}
}
