/*
 * Reads, stores and runs day-end parking-charge statistics, with every database step done by a
 * MySQL stored procedure called through the DbHelperMySQL helper. DayEndGetInfo copies one row of
 * totals into a DayStatInfo model, and Add sends such a model's 49 values back as positional
 * parameters. Each DayEndOperate* method runs one procedure and treats the first cell it returns
 * as a status code, where "0" means success. The class keeps no state and enforces no order
 * between calls. DayEndGetInfo and the two table readers catch exceptions and return null, while
 * Add and the status methods let exceptions reach the caller.
 */
using MySql.Data.MySqlClient;
using System;
using System.Data;
using PMS.Model.parkCharges;
using PMS.DBUtility;
namespace MySqlDAL.parkCharges
{
    /// <summary>
    /// 数据访问类:DayStatInfo
    /// </summary>
    public class DayStatInfo : IDAL.parkCharges.IDayStatInfo
    {
        public DayStatInfo()
        { }
        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(PMS.Model.parkCharges.DayStatInfo model)
        {



            // The names here must match the parameters of DayStatInfo_ADD_YS, and each array index
            // must match the assignment block below, because values are set by position. Inserting
            // a parameter in the middle shifts every later index and silently stores values in the
            // wrong columns. Counts are Int32 and amounts are Decimal; the last entry,
            // rroomCdDealNum, is also Decimal because the model field it carries holds an amount
            // that DayEndGetInfo parses with decimal.Parse.
            MySqlParameter[] parameters = {				
					new MySqlParameter("rempCode",MySqlDbType.VarChar, 10),
					new MySqlParameter("rtckDealNum",MySqlDbType.Int32, 3),
					new MySqlParameter("rtckParkTm",MySqlDbType.Int32, 3),
					new MySqlParameter("rtckShouldMon",MySqlDbType.Decimal,9),
					new MySqlParameter("rtckRealMon",MySqlDbType.Decimal,9),
					new MySqlParameter("rtmpCdDealNum",MySqlDbType.Int32, 3),
					new MySqlParameter("rtmpCdParkTm",MySqlDbType.Int32, 3),
					new MySqlParameter("rtmpCdShouldMon",MySqlDbType.Decimal,9),
					new MySqlParameter("rtmpCdRealMon",MySqlDbType.Decimal,9),
					new MySqlParameter("rmonCdDealNum",MySqlDbType.Int32, 3),
					new MySqlParameter("rmonCdParkTm",MySqlDbType.Int32, 3),
					new MySqlParameter("rmonCdNewNum",MySqlDbType.Int32, 3),
					new MySqlParameter("rmonCdNewShouldMon",MySqlDbType.Decimal,9),
					new MySqlParameter("rmonCdNewRealMon",MySqlDbType.Decimal,9),
					new MySqlParameter("rmonCdOldShouldMon",MySqlDbType.Decimal,9),
					new MySqlParameter("rmonCdOldRealMon",MySqlDbType.Decimal,9),
					new MySqlParameter("raddMonCdDealNum",MySqlDbType.Int32, 3),
					new MySqlParameter("raddMonCdParkTm",MySqlDbType.Int32, 3),
					new MySqlParameter("raddMonCdDealMon",MySqlDbType.Decimal,9),
					new MySqlParameter("raddMonCdNewNum",MySqlDbType.Int32, 3),
					new MySqlParameter("raddMonCdOldMon",MySqlDbType.Decimal,9),
					new MySqlParameter("raddMonShouldMon",MySqlDbType.Decimal,9),
					new MySqlParameter("raddMonRealMon",MySqlDbType.Decimal,9),
					new MySqlParameter("rnumCdDealNum",MySqlDbType.Int32, 3),
					new MySqlParameter("rnumCdParkTm",MySqlDbType.Int32, 3),
					new MySqlParameter("rnumCdNewNum",MySqlDbType.Int32, 3),
					new MySqlParameter("rnumCdNewShouldMon",MySqlDbType.Decimal,9),
					new MySqlParameter("rnumCdNewRealMon",MySqlDbType.Decimal,9),
					new MySqlParameter("rnumCdOldShouldMon",MySqlDbType.Decimal,9),
					new MySqlParameter("rnumCdOldRealMon",MySqlDbType.Decimal,9),
					new MySqlParameter("rmonCdShouldMon",MySqlDbType.Decimal,9),
					new MySqlParameter("rmonCdRealMon",MySqlDbType.Decimal,9),
					new MySqlParameter("rVIPCdDealNum",MySqlDbType.Int32, 3),
					new MySqlParameter("rVIPCdParkTm",MySqlDbType.Int32,3),
					new MySqlParameter("rVIPCdIntegral",MySqlDbType.Int32,3),
					new MySqlParameter("rVIPCdShouldMon",MySqlDbType.Decimal,9),
					new MySqlParameter("rVIPCdRealMon",MySqlDbType.Decimal,9),
					new MySqlParameter("rtmpCdDeposit",MySqlDbType.Decimal,9),
					new MySqlParameter("rcityCdDealNum",MySqlDbType.Int32, 3),
					new MySqlParameter("rcityCdParkTm",MySqlDbType.Int32, 3),
					new MySqlParameter("rcityCdShouldMon",MySqlDbType.Decimal,9),
					new MySqlParameter("rcityCdRealMon",MySqlDbType.Decimal,9),
					new MySqlParameter("rroomCdShouldPay",MySqlDbType.Decimal,9),
					new MySqlParameter("rroomCdRealPay",MySqlDbType.Decimal,9),
					new MySqlParameter("rroomDeposit",MySqlDbType.Decimal,9),
					new MySqlParameter("rRoomTmpCdShouldMon",MySqlDbType.Decimal,9),
					new MySqlParameter("rRoomTmpCdLeftMon",MySqlDbType.Decimal,9),
					new MySqlParameter("rRoomCdChangeMon",MySqlDbType.Decimal,9),
					new MySqlParameter("rroomCdDealNum",MySqlDbType.Decimal,9)
	};

            // Index 0 is the only string value; indexes 1 to 48 carry counts, parking times and
            // money totals in the same order as the parameter list above.
            parameters[0].Value = model.empCode;

            // The block runs in ticket, temporary card, monthly card, added-month, count card,
            // VIP, city card and room order, and each group's parameter positions must stay
            // aligned with this order.
            parameters[1].Value = model.tckDealNum;
            parameters[2].Value = model.tckParkTm;
            parameters[3].Value = model.tckShouldMon;
            parameters[4].Value = model.tckRealMon;
            parameters[5].Value = model.tmpCdDealNum;
            parameters[6].Value = model.tmpCdParkTm;
            parameters[7].Value = model.tmpCdShouldMon;
            parameters[8].Value = model.tmpCdRealMon;
            parameters[9].Value = model.monCdDealNum;
            parameters[10].Value = model.monCdParkTm;
            parameters[11].Value = model.monCdNewNum;
            parameters[12].Value = model.monCdNewShouldMon;
            parameters[13].Value = model.monCdNewRealMon;
            parameters[14].Value = model.monCdOldShouldMon;
            parameters[15].Value = model.monCdOldRealMon;
            parameters[16].Value = model.addMonCdDealNum;
            parameters[17].Value = model.addMonCdParkTm;
            parameters[18].Value = model.addMonCdDealMon;
            parameters[19].Value = model.addMonCdNewNum;
            parameters[20].Value = model.addMonCdOldMon;
            parameters[21].Value = model.addMonShouldMon;
            parameters[22].Value = model.addMonRealMon;
            parameters[23].Value = model.numCdDealNum;
            parameters[24].Value = model.numCdParkTm;
            parameters[25].Value = model.numCdNewNum;
            parameters[26].Value = model.numCdNewShouldMon;
            parameters[27].Value = model.numCdNewRealMon;
            parameters[28].Value = model.numCdOldShouldMon;
            parameters[29].Value = model.numCdOldRealMon;
            parameters[30].Value = model.monCdShouldMon;
            parameters[31].Value = model.monCdRealMon;
            parameters[32].Value = model.VIPCdDealNum;
            parameters[33].Value = model.VIPCdParkTm;
            parameters[34].Value = model.VIPCdIntegral;
            parameters[35].Value = model.VIPCdShouldMon;
            parameters[36].Value = model.VIPCdRealMon;
            parameters[37].Value = model.tmpCdDeposit;
            parameters[38].Value = model.cityCdDealNum;
            parameters[39].Value = model.cityCdParkTm;
            parameters[40].Value = model.cityCdShouldMon;
            parameters[41].Value = model.cityCdRealMon;
            parameters[42].Value = model.roomCdShouldPay;
            parameters[43].Value = model.roomCdRealPay;
            parameters[44].Value = model.roomDeposit;
            // Indexes 45 to 48 carry the totals that DayEndGetInfo reads from the alipayrealMon,
            // wechatPayrealMon, longPayRealMon and UnionPay columns. A model filled there and
            // passed here therefore stores those payment totals through the room parameters, so
            // both mappings must change together.
            parameters[45].Value = model.RoomTmpCdShouldMon;
            parameters[46].Value = model.RoomTmpCdLeftMon;
            parameters[47].Value = model.RoomCdChangeMon;
            parameters[48].Value = model.roomCdDealNum;

            int rows = 0;
            // Only the helper's return value decides the result; the rows out value is filled but
            // never read.
            int rowsAffected = DbHelperMySQL.RunProcedure("DayStatInfo_ADD_YS", out rows, parameters);

            // Success needs exactly one affected row. If the procedure reports 0 rows, or 2 rows
            // because it also writes another table, Add returns false even though data may have
            // been written.
            if (rowsAffected == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 版本 V6.1
        /// 功能:手动日结统计
        /// 时间：2011-4-13 12:02:56
        /// </summary>
        /// <returns>DayStatInfo</returns>
        public PMS.Model.parkCharges.DayStatInfo DayEndGetInfo()
        {
            // The try covers the query and all parsing, so any failure below ends in the catch and
            // the method returns null instead of a partly filled model.
            try
            {

                PMS.Model.parkCharges.DayStatInfo result = new PMS.Model.parkCharges.DayStatInfo();
                // No parameters are passed, and the result set is loaded into a DataSet table
                // named "ds"; only the first table and its first row are read.
                DataSet ds = DbHelperMySQL.RunProcedure("DayEndGetInfo_YS", null, "ds");
                // When the procedure returns no rows the method returns null. A row whose columns
                // are all NULL instead returns a model with every field at its default value.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A NULL column comes back as DBNull, whose ToString() is an empty string, so
                    // this check skips it and leaves the model's default. For example, NULL in
                    // tckDealNum leaves result.tckDealNum at its default, while "5" sets it to 5.
                    if (ds.Tables[0].Rows[0]["tckDealNum"].ToString() != "")
                    {
                        // Int32.Parse accepts only whole numbers, so a value such as "12.5" or
                        // "12.00" throws and sends the whole call to the catch, which returns
                        // null.
                        result.tckDealNum = Int32.Parse(ds.Tables[0].Rows[0]["tckDealNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["tckParkTm"].ToString() != "")
                    {
                        result.tckParkTm = Int32.Parse(ds.Tables[0].Rows[0]["tckParkTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["tckShouldMon"].ToString() != "")
                    {
                        // decimal.Parse reads the column's text form using the current culture, so
                        // the amount text must match the number format of the running thread.
                        result.tckShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["tckShouldMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["tckRealMon"].ToString() != "")
                    {
                        result.tckRealMon = decimal.Parse(ds.Tables[0].Rows[0]["tckRealMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["tmpCdDealNum"].ToString() != "")
                    {
                        result.tmpCdDealNum = Int32.Parse(ds.Tables[0].Rows[0]["tmpCdDealNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["tmpCdParkTm"].ToString() != "")
                    {
                        result.tmpCdParkTm = Int32.Parse(ds.Tables[0].Rows[0]["tmpCdParkTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["tmpCdShouldMon"].ToString() != "")
                    {
                        result.tmpCdShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["tmpCdShouldMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["tmpCdRealMon"].ToString() != "")
                    {
                        result.tmpCdRealMon = decimal.Parse(ds.Tables[0].Rows[0]["tmpCdRealMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["tmpCdDeposit"].ToString() != "")
                    {
                        result.tmpCdDeposit = decimal.Parse(ds.Tables[0].Rows[0]["tmpCdDeposit"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["roomCdShouldPay"].ToString() != "")
                    {
                        result.roomCdShouldPay = decimal.Parse(ds.Tables[0].Rows[0]["roomCdShouldPay"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["roomCdRealPay"].ToString() != "")
                    {
                        result.roomCdRealPay = decimal.Parse(ds.Tables[0].Rows[0]["roomCdRealPay"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["roomDeposit"].ToString() != "")
                    {
                        result.roomDeposit = decimal.Parse(ds.Tables[0].Rows[0]["roomDeposit"].ToString());
                    }
                    // From here the monthly card counts and amounts follow the same pattern: a
                    // column is skipped when NULL and parsed when it has a value.
                    if (ds.Tables[0].Rows[0]["monCdDealNum"].ToString() != "")
                    {
                        result.monCdDealNum = Int32.Parse(ds.Tables[0].Rows[0]["monCdDealNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["monCdParkTm"].ToString() != "")
                    {
                        result.monCdParkTm = Int32.Parse(ds.Tables[0].Rows[0]["monCdParkTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["monCdNewNum"].ToString() != "")
                    {
                        result.monCdNewNum = Int32.Parse(ds.Tables[0].Rows[0]["monCdNewNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["monCdNewShouldMon"].ToString() != "")
                    {
                        result.monCdNewShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["monCdNewShouldMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["monCdNewRealMon"].ToString() != "")
                    {
                        result.monCdNewRealMon = decimal.Parse(ds.Tables[0].Rows[0]["monCdNewRealMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["monCdOldShouldMon"].ToString() != "")
                    {
                        result.monCdOldShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["monCdOldShouldMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["monCdOldRealMon"].ToString() != "")
                    {
                        result.monCdOldRealMon = decimal.Parse(ds.Tables[0].Rows[0]["monCdOldRealMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["addMonCdDealNum"].ToString() != "")
                    {
                        result.addMonCdDealNum = Int32.Parse(ds.Tables[0].Rows[0]["addMonCdDealNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["addMonCdParkTm"].ToString() != "")
                    {
                        result.addMonCdParkTm = Int32.Parse(ds.Tables[0].Rows[0]["addMonCdParkTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["addMonCdDealMon"].ToString() != "")
                    {
                        result.addMonCdDealMon = decimal.Parse(ds.Tables[0].Rows[0]["addMonCdDealMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["addMonCdNewNum"].ToString() != "")
                    {
                        result.addMonCdNewNum = Int32.Parse(ds.Tables[0].Rows[0]["addMonCdNewNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["addMonCdOldMon"].ToString() != "")
                    {
                        result.addMonCdOldMon = decimal.Parse(ds.Tables[0].Rows[0]["addMonCdOldMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["addMonShouldMon"].ToString() != "")
                    {
                        result.addMonShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["addMonShouldMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["addMonRealMon"].ToString() != "")
                    {
                        result.addMonRealMon = decimal.Parse(ds.Tables[0].Rows[0]["addMonRealMon"].ToString());
                    }

                    // addMonCdDealRealMon is read here, but Add sends no parameter for it, so this
                    // value does not reach DayStatInfo_ADD_YS.
                    if (ds.Tables[0].Rows[0]["addMonCdDealRealMon"].ToString() != "")
                    {
                        result.addMonCdDealRealMon = decimal.Parse(ds.Tables[0].Rows[0]["addMonCdDealRealMon"].ToString());
                    }

                    // The alipayrealMon total is stored in RoomTmpCdShouldMon, and the next three
                    // blocks likewise put wechatPayrealMon, longPayRealMon and UnionPay into
                    // room-named fields. Add writes these fields back through the matching room
                    // parameters.
                    if (ds.Tables[0].Rows[0]["alipayrealMon"].ToString() != "")
                    {
                        result.RoomTmpCdShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["alipayrealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["wechatPayrealMon"].ToString() != "")
                    {
                        result.RoomTmpCdLeftMon = decimal.Parse(ds.Tables[0].Rows[0]["wechatPayrealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["longPayRealMon"].ToString() != "")
                    {
                        result.RoomCdChangeMon = decimal.Parse(ds.Tables[0].Rows[0]["longPayRealMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["UnionPay"].ToString() != "")
                    {
                        // roomCdDealNum is filled with decimal.Parse, so this field holds an
                        // amount rather than a whole count.
                        result.roomCdDealNum = decimal.Parse(ds.Tables[0].Rows[0]["UnionPay"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["numCdDealNum"].ToString() != "")
                    {
                        result.numCdDealNum = Int32.Parse(ds.Tables[0].Rows[0]["numCdDealNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["numCdParkTm"].ToString() != "")
                    {
                        result.numCdParkTm = Int32.Parse(ds.Tables[0].Rows[0]["numCdParkTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["numCdNewNum"].ToString() != "")
                    {
                        result.numCdNewNum = Int32.Parse(ds.Tables[0].Rows[0]["numCdNewNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["numCdNewShouldMon"].ToString() != "")
                    {
                        result.numCdNewShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["numCdNewShouldMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["numCdNewRealMon"].ToString() != "")
                    {
                        result.numCdNewRealMon = decimal.Parse(ds.Tables[0].Rows[0]["numCdNewRealMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["numCdOldShouldMon"].ToString() != "")
                    {
                        result.numCdOldShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["numCdOldShouldMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["numCdOldRealMon"].ToString() != "")
                    {
                        result.numCdOldRealMon = decimal.Parse(ds.Tables[0].Rows[0]["numCdOldRealMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["monCdShouldMon"].ToString() != "")
                    {
                        result.monCdShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["monCdShouldMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["monCdRealMon"].ToString() != "")
                    {
                        result.monCdRealMon = decimal.Parse(ds.Tables[0].Rows[0]["monCdRealMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["VIPCdDealNum"].ToString() != "")
                    {
                        result.VIPCdDealNum = Int32.Parse(ds.Tables[0].Rows[0]["VIPCdDealNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["VIPCdParkTm"].ToString() != "")
                    {
                        result.VIPCdParkTm = Int32.Parse(ds.Tables[0].Rows[0]["VIPCdParkTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["VIPCdIntegral"].ToString() != "")
                    {
                        result.VIPCdIntegral = Int32.Parse(ds.Tables[0].Rows[0]["VIPCdIntegral"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["VIPCdShouldMon"].ToString() != "")
                    {
                        result.VIPCdShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["VIPCdShouldMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["VIPCdRealMon"].ToString() != "")
                    {
                        result.VIPCdRealMon = decimal.Parse(ds.Tables[0].Rows[0]["VIPCdRealMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["cityCdDealNum"].ToString() != "")
                    {
                        result.cityCdDealNum = Int32.Parse(ds.Tables[0].Rows[0]["cityCdDealNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["cityCdParkTm"].ToString() != "")
                    {
                        result.cityCdParkTm = Int32.Parse(ds.Tables[0].Rows[0]["cityCdParkTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["cityCdShouldMon"].ToString() != "")
                    {
                        result.cityCdShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["cityCdShouldMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["cityCdRealMon"].ToString() != "")
                    {
                        result.cityCdRealMon = decimal.Parse(ds.Tables[0].Rows[0]["cityCdRealMon"].ToString());
                    }
                    // The model returns only after every column is handled. If a named column is
                    // missing from the result set, the row indexer throws before this point and
                    // the method returns null.
                    return result;
                }

                else
                {
                    return null;
                }


            }
            catch (Exception ex)
            {
                // The full exception text is logged, but the caller receives the same null as when
                // no row comes back, so the two cases look the same to the caller.
                Common.ExLog.ExceptionLog(ex.ToString());
                return null;
            }

        }

        /// <summary>
        /// 版本 V6.1
        /// 功能:日结统计
        /// 时间：2011-4-14 10:12:20
        /// </summary>
        /// <returns>bool</returns>
        public bool DayEndOperate()
        {
            DataSet ds;
            int rows = 0;

            // RunProcedureSW is called with no parameters. A null DataSet from the helper becomes
            // false, and the rows out value is never read.
            ds = DbHelperMySQL.RunProcedureSW("DayEndOperate_YS", out rows, null);
            if (ds == null)
            {
                return false;
            }
            else
            {
                // The first cell of the first row is the procedure's status code. "0" returns
                // true, and any other text, such as "1" or the empty string from a NULL, returns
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

        /// <summary>
        /// 版本 V6.1
        /// 功能:返回优惠日结统计
        /// 时间：2010-8-08 10:59:52
        /// </summary>
        /// <returns>datatable</returns>
        public DataTable ChangeUserGetCouponInfo(int Flag)
        {
            // The parameters and the call are inside the try, so a database error or a result with
            // no tables returns null.
            try
            {
                // ruCode is declared with size 50 and rFlag has no size; both names must match the
                // parameters of CouponInfo_Report_WBQ.
                MySqlParameter[] parameters = {				
					new MySqlParameter("ruCode", MySqlDbType.VarChar,50),
                    new MySqlParameter("rFlag",MySqlDbType.Int32)};
                // No user code is passed, so Flag is the only value the caller controls in this
                // report.
                parameters[0].Value = null;
                parameters[1].Value = Flag;
                DataSet ds = DbHelperMySQL.RunProcedure("CouponInfo_Report_WBQ", parameters, "ds");
                // Only the first table is returned; any further result sets the procedure produces
                // are ignored.
                return ds.Tables[0];

            }
            catch
            {
                // Every exception is swallowed without logging, unlike DayEndGetInfo, so a null
                // result gives no record of the cause.
                return null;
            }

        }

        /// <summary>
        /// 版本 V7.6
        /// 功能:返回日结数据运行的错误信息
        /// 时间：2020-07-07
        /// </summary>
        /// <returns>datatable</returns>
        public DataTable DayEndGetErrorInfo_Tao()
        {
            try
            {
                // The procedure runs with no parameters, and its first result table is returned as
                // it comes back, so its columns are whatever the procedure selects.
                DataSet ds = DbHelperMySQL.RunProcedure("DayEndGetErrorInfo_Tao", null, "ds");
                return ds.Tables[0];
            }
            catch
            {
                // Any failure, including a DataSet with no tables, returns null without logging.
                return null;
            }

        }
        /// <summary>
        /// 功能:日结统计
        /// 时间：2007-08-16 19:39:36
        /// </summary>
        /// <returns>bool</returns>
        public bool DayEndOperate_Tmp()
        {
            DataSet ds;
            int rows = 0;

            // DayEndOperate_Tmp_Tao runs through RunProcedureSW, and its result is read with the
            // same status rule as DayEndOperate.
            ds = DbHelperMySQL.RunProcedureSW("DayEndOperate_Tmp_Tao", out rows, null);
            if (ds == null)
            {
                return false;
            }
            else
            {
                // Only the text "0" in the first cell counts as success; any other value returns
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
        /// <summary>
        /// 功能:日结统计
        /// 时间：2007-08-16 19:39:58
        /// </summary>
        /// <returns>bool</returns>
        public bool DayEndOperate_Mon()
        {
            DataSet ds;
            int rows = 0;

            // DayEndOperate_Mon_Tao runs the same way. This method does not check whether
            // DayEndOperate_Tmp was called first, so any order is up to the caller.
            ds = DbHelperMySQL.RunProcedureSW("DayEndOperate_Mon_Tao", out rows, null);
            if (ds == null)
            {
                return false;
            }
            else
            {
                // "0" means success, and any other status text returns false.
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
        /// <summary>
        /// 功能:日结统计
        /// 时间：2007-08-16 19:39:58
        /// </summary>
        /// <returns>bool</returns>
        public bool DayEndOperate_Pay()
        {
            DataSet ds;
            int rows = 0;

            // DayEndOperate_Pay_Tao has no parameters and uses the same null-DataSet and
            // status-cell rules as the other DayEndOperate methods.
            ds = DbHelperMySQL.RunProcedureSW("DayEndOperate_Pay_Tao", out rows, null);
            if (ds == null)
            {
                return false;
            }
            else
            {
                // The first cell of the first row decides the result: "0" returns true, and
                // anything else returns false.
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

        /// <summary>
        /// 功能:日结统计
        /// 时间：2007-08-16 19:39:58
        /// </summary>
        /// <returns>bool</returns>
        public bool DayEndOperate_Coupon()
        {
            DataSet ds;
            int rows = 0;

            // DayEndOperate_Coupon_Tao runs through the same helper call, so a null DataSet from
            // RunProcedureSW returns false.
            ds = DbHelperMySQL.RunProcedureSW("DayEndOperate_Coupon_Tao", out rows, null);
            if (ds == null)
            {
                return false;
            }
            else
            {
                // The status text is compared exactly, so "0" succeeds while, for example, "00" or
                // "0.0" returns false.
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



        /// <summary>
        /// 功能:日结统计
        /// 时间：2007-08-16 19:39:36
        /// </summary>
        /// <returns>bool</returns>
        public bool DayEndOperateToHis_Tmp()
        {
            DataSet ds;
            int rows = 0;

            // DayEndOperateToHis_Tmp_Tao is a separate procedure from DayEndOperate_Tmp_Tao. Each
            // call here runs only its own procedure, and this class does not link the two.
            ds = DbHelperMySQL.RunProcedureSW("DayEndOperateToHis_Tmp_Tao", out rows, null);
            if (ds == null)
            {
                return false;
            }
            else
            {
                // The same status rule applies: only "0" in the first cell gives true.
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

        /// <summary>
        /// 功能:日结统计
        /// 时间：2007-08-16 19:40:22
        /// </summary>
        /// <returns>bool</returns>
        public bool DayEndOperateToHis_Coupon()
        {
            DataSet ds;
            int rows = 0;

            // DayEndOperateToHis_Coupon_Tao runs with no parameters, and a null DataSet from the
            // helper returns false.
            ds = DbHelperMySQL.RunProcedureSW("DayEndOperateToHis_Coupon_Tao", out rows, null);
            if (ds == null)
            {
                return false;
            }
            else
            {
                // Only "0" counts as success; any other status, including text from a NULL cell,
                // returns false.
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
        /// <summary>
        /// 功能:日结统计
        /// 时间：2007-08-16 19:39:58
        /// </summary>
        /// <returns>bool</returns>
        public bool DayEndOperateToHis_Pay()
        {
            DataSet ds;
            int rows = 0;

            // DayEndOperateToHis_Pay_Tao runs through RunProcedureSW, and the rows out value is
            // not used.
            ds = DbHelperMySQL.RunProcedureSW("DayEndOperateToHis_Pay_Tao", out rows, null);
            if (ds == null)
            {
                return false;
            }
            else
            {
                // Only "0" in the first cell returns true; any other status code returns false.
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
        /// <summary>
        /// 功能:日结统计
        /// 时间：2007-08-16 19:39:58
        /// </summary>
        /// <returns>bool</returns>
        public bool DayEndOperateToHis_Mon()
        {
            DataSet ds;
            int rows = 0;

            // DayEndOperateToHis_Mon_Tao is the last of the eight status-returning procedures, and
            // it uses the same null and status checks as the rest.
            ds = DbHelperMySQL.RunProcedureSW("DayEndOperateToHis_Mon_Tao", out rows, null);
            if (ds == null)
            {
                return false;
            }
            else
            {
                // A "0" status returns true and any other value returns false, just as in every
                // other DayEndOperate method.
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

        #endregion  BasicMethod
    }
}
