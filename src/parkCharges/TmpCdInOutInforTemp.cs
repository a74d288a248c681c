/*
 * Stores and reads vehicle in/out records for parking charges by calling MySQL stored procedures,
 * one procedure per method. Each write method copies model fields into a positional MySqlParameter
 * array and runs it through DbHelperMySQL.RunProcedureSW. Add, Update and FreeRentCarIsFull reduce
 * the procedure's result to 0 or 1 from the first cell of the first row. The read methods map the
 * first returned row back onto a new model, column by column, skipping conversions for empty
 * values. The class holds no state, so its methods can be called in any order and each one opens
 * its own call through the helper.
 */
using System;
using System.Data;
using IDAL.parkCharges;
using PMS.DBUtility;
using PMS.Model.parkCharges;
namespace MySqlDAL.parkCharges
{
	/// <summary>
	/// 数据访问类:TmpCdInOutInforTemp
	/// </summary>
	public class TmpCdInOutInforTemp:ITmpCdInOutInforTemp
	{
		public TmpCdInOutInforTemp()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(PMS.Model.parkCharges.TmpCdInOutInfoTemp model)
		{
           // Add takes a TmpCdInOutInfoTemp, unlike Update and the readers, which use
           // TmpCdInOutInforTemp. Whatever RunProcedureSW writes into _identity is overwritten by
           // the result-set check below, so this initial 0 never reaches the caller.
           int _identity=new int();
            // Only the entry-side fields are sent; exit, payment and tag columns are left for the
            // procedure. The assignments below address these entries by fixed index, so inserting
            // a parameter means renumbering every assignment after it.
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rcd_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)	,
					new MySql.Data.MySqlClient.MySqlParameter("rserialNum", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rinTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("rinPic", MySql.Data.MySqlClient.MySqlDbType.VarChar,100),
					new MySql.Data.MySqlClient.MySqlParameter("rphone", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("rinCarNo", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("rinDevAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rinUserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rparkId", MySql.Data.MySqlClient.MySqlDbType.VarChar,45)};
            // Index 0 must stay rcd_id; each index here pairs with the array position declared
            // above, not with the parameter name.
            parameters[0].Value = model.cd_id;
            parameters[1].Value = model.serialNum;
            parameters[2].Value = model.inTm;
            parameters[3].Value = model.inPic;
            parameters[4].Value = model.phone;
            parameters[5].Value = model.inCarNo;
            parameters[6].Value = model.inDevAdr;
            parameters[7].Value = model.inUserCode;
            parameters[8].Value = model.parkId;
            // The procedure name must match a routine in the database; parameter names, including
            // the "r" prefix, are matched against its declared arguments.
            DataSet ds= DbHelperMySQL.RunProcedureSW("TmpCdInOutInforTemp_Add_C_WJ",out _identity, parameters);
            // A null DataSet returns 1, the same value as a non-"0" result, so a caller cannot
            // tell the two cases apart from the return value.
            if (ds == null)
            {
                return 1;
            }
            else
            {
              // Expects at least one table with at least one row; Rows[0] throws on an empty
              // table. Only a first cell whose text is exactly "0" gives 0. For example, "1", "-1"
              // and "5" all give 1.
              if (ds.Tables[0].Rows[0][0].ToString()=="0")
                {
                    _identity = 0;
                }
              else
                {
                    _identity = 1;
                }
                return _identity;
            }
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(PMS.Model.parkCharges.TmpCdInOutInforTemp model)
		{
            // As in Add, the out value is replaced by the result-set check, so only the returned
            // rows decide the result.
            int _identity=new int();
            // Carries the full record keyed by rId, including exit, payment, ticket and deadline
            // fields, but has no rparkId parameter, so park id is not sent by this update.
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rId", MySql.Data.MySqlClient.MySqlDbType.Int32,11),
					new MySql.Data.MySqlClient.MySqlParameter("rcd_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rserialNum", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rinTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("rinPic", MySql.Data.MySqlClient.MySqlDbType.VarChar,100),
					new MySql.Data.MySqlClient.MySqlParameter("rphone", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("rinCarNo", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("rinDevAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rinUserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("routTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("routPic", MySql.Data.MySqlClient.MySqlDbType.VarChar,100),
					new MySql.Data.MySqlClient.MySqlParameter("routCarNo", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("routDevAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("routUserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rleaveTm", MySql.Data.MySqlClient.MySqlDbType.Int32,11),
					new MySql.Data.MySqlClient.MySqlParameter("rshouldPay", MySql.Data.MySqlClient.MySqlDbType.Decimal,8),
					new MySql.Data.MySqlClient.MySqlParameter("rcashierCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("rpayTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("rpayPcAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rremarks", MySql.Data.MySqlClient.MySqlDbType.VarChar,200),
					new MySql.Data.MySqlClient.MySqlParameter("rpayTag", MySql.Data.MySqlClient.MySqlDbType.Int32,11),
					new MySql.Data.MySqlClient.MySqlParameter("rdealTag", MySql.Data.MySqlClient.MySqlDbType.Int32,11),
					new MySql.Data.MySqlClient.MySqlParameter("rptickets", MySql.Data.MySqlClient.MySqlDbType.Decimal,8),
					new MySql.Data.MySqlClient.MySqlParameter("rrealPay", MySql.Data.MySqlClient.MySqlDbType.Decimal,8),
					new MySql.Data.MySqlClient.MySqlParameter("rdeadline", MySql.Data.MySqlClient.MySqlDbType.DateTime)};
            // Position 0 is the integer key; the remaining 24 indices follow the declaration order
            // exactly, ending with rdeadline at index 24.
            parameters[0].Value = model.Id;
            parameters[1].Value = model.cd_id;
            parameters[2].Value = model.serialNum;
            parameters[3].Value = model.inTm;
            parameters[4].Value = model.inPic;
            parameters[5].Value = model.phone;
            parameters[6].Value = model.inCarNo;
            parameters[7].Value = model.inDevAdr;
            parameters[8].Value = model.inUserCode;
            parameters[9].Value = model.outTm;
            parameters[10].Value = model.outPic;
            parameters[11].Value = model.outCarNo;
            parameters[12].Value = model.outDevAdr;
            parameters[13].Value = model.outUserCode;
            parameters[14].Value = model.leaveTm;
            parameters[15].Value = model.shouldPay;
            parameters[16].Value = model.cashierCode;
            parameters[17].Value = model.payTm;
            parameters[18].Value = model.payPcAdr;
            parameters[19].Value = model.remarks;
            parameters[20].Value = model.payTag;
            parameters[21].Value = model.dealTag;
            parameters[22].Value = model.ptickets;
            parameters[23].Value = model.realPay;
            parameters[24].Value = model.deadline;
            // Runs a different procedure from UpdateInArea; the two differ in which fields they
            // send and in how their results are handled.
            DataSet ds = DbHelperMySQL.RunProcedureSW("TmpCdInOutInforTemp_Update_Tao", out _identity, parameters);
            if (ds == null)
            {
                return 1;
            }
            else
            {
                // Same reduction as Add: the text "0" maps to 0, any other first cell maps to 1,
                // and an empty table throws.
                if (ds.Tables[0].Rows[0][0].ToString() == "0")
                {
                    _identity = 0;
                }
                else
                {
                    _identity = 1;
                }
                return _identity;
            }
		}

        /// <summary>
        /// Takes a TmpCdInOutInfoTemp, like Add, and returns nothing. Callers therefore get no
        /// status back, only an exception if the helper throws one.
        /// </summary>
        public void UpdateInArea(PMS.Model.parkCharges.TmpCdInOutInfoTemp model)
        {
            // Passed only to satisfy the out parameter of RunProcedureSW; its value is never read
            // afterwards.
            int _identity = new int();
            // The order differs from Update. Here rrealPay, rptickets, rdiscost and rother sit
            // right after rshouldPay, rdeadline is absent, and rparkId comes last, 27 parameters
            // in all.
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rId", MySql.Data.MySqlClient.MySqlDbType.Int32,11),
					new MySql.Data.MySqlClient.MySqlParameter("rcd_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rserialNum", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rinTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("rinPic", MySql.Data.MySqlClient.MySqlDbType.VarChar,100),
					new MySql.Data.MySqlClient.MySqlParameter("rphone", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("rinCarNo", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("rinDevAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rinUserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("routTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("routPic", MySql.Data.MySqlClient.MySqlDbType.VarChar,100),
					new MySql.Data.MySqlClient.MySqlParameter("routCarNo", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("routDevAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("routUserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rleaveTm", MySql.Data.MySqlClient.MySqlDbType.Int32,11),
					new MySql.Data.MySqlClient.MySqlParameter("rshouldPay", MySql.Data.MySqlClient.MySqlDbType.Decimal,8),
                    new MySql.Data.MySqlClient.MySqlParameter("rrealPay", MySql.Data.MySqlClient.MySqlDbType.Decimal,8),
                                        new MySql.Data.MySqlClient.MySqlParameter("rptickets", MySql.Data.MySqlClient.MySqlDbType.Decimal,8),
                                        new MySql.Data.MySqlClient.MySqlParameter("rdiscost", MySql.Data.MySqlClient.MySqlDbType.Decimal,8),
                                        new MySql.Data.MySqlClient.MySqlParameter("rother", MySql.Data.MySqlClient.MySqlDbType.Decimal,8),
                    new MySql.Data.MySqlClient.MySqlParameter("rcashierCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("rpayTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("rpayPcAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rremarks", MySql.Data.MySqlClient.MySqlDbType.VarChar,200),
					new MySql.Data.MySqlClient.MySqlParameter("rpayTag", MySql.Data.MySqlClient.MySqlDbType.Int32,11),
					new MySql.Data.MySqlClient.MySqlParameter("rdealTag", MySql.Data.MySqlClient.MySqlDbType.Int32,11),
                    new MySql.Data.MySqlClient.MySqlParameter("rparkId", MySql.Data.MySqlClient.MySqlDbType.VarChar,45)
                                        };
            // The running index ties each assignment to the next declared parameter, so assignment
            // order must mirror the declaration order exactly. One missing or extra line would
            // shift every later value onto the wrong parameter.
            int index = 0;
            // This reads model.id in lower case, while Update reads model.Id; these are the
            // members of the two different model types.
            parameters[index++].Value = model.id;
            parameters[index++].Value = model.cd_id;
            parameters[index++].Value = model.serialNum;
            parameters[index++].Value = model.inTm;
            parameters[index++].Value = model.inPic;
            parameters[index++].Value = model.phone;
            parameters[index++].Value = model.inCarNo;
            parameters[index++].Value = model.inDevAdr;
            parameters[index++].Value = model.inUserCode;
            parameters[index++].Value = model.outTm;
            parameters[index++].Value = model.outPic;
            parameters[index++].Value = model.outCarNo;
            parameters[index++].Value = model.outDevAdr;
            parameters[index++].Value = model.outUserCode;
            parameters[index++].Value = model.leaveTm;
            parameters[index++].Value = model.shouldPay;
            // model.realPay lands at index 16 (rrealPay).
            parameters[index++].Value = model.realPay;
            // Indices 17, 18 and 19 (rptickets, rdiscost, rother) are always sent as 0, whatever
            // the model holds.
            parameters[index++].Value = 0;
            parameters[index++].Value = 0;
            parameters[index++].Value = 0;
            // With the three fixed zeros consumed, the index is back in step at 20 (rcashierCode)
            // and reaches 26 (rparkId) on the last assignment.
            parameters[index++].Value = model.cashierCode;
            parameters[index++].Value = model.payTm;
            parameters[index++].Value = model.payPcAdr;
            parameters[index++].Value = model.remarks;
            parameters[index++].Value = model.payTag;
            parameters[index++].Value = model.dealTag;
            parameters[index++].Value = model.parkId;
            // Both the returned DataSet and the out value are discarded.
            DbHelperMySQL.RunProcedureSW("TmpCdInOutInforTemp_UpdateInArea_C_WJ", out _identity, parameters);
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PMS.Model.parkCharges.TmpCdInOutInforTemp GetModel(string cdId)
		{
			// Lookup is by cd_id alone; the value is passed as a VarChar(50) parameter.
			MySql.Data.MySqlClient.MySqlParameter[] parameters ={
					new MySql.Data.MySqlClient.MySqlParameter("rcd_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,50) };
            parameters[0].Value = cdId;
			// Created before the query, but returned only when a row comes back; otherwise it is
			// dropped and null is returned.
			PMS.Model.parkCharges.TmpCdInOutInforTemp model=new PMS.Model.parkCharges.TmpCdInOutInforTemp();
			// Uses RunProcedure rather than RunProcedureSW, naming the result table "ds"; only
			// Tables[0] is read afterwards.
			DataSet ds= DbHelperMySQL.RunProcedure("TmpCdInOutInforTemp_GetModel_Ma",parameters,"ds");
			// Only the first row is mapped; any further rows the procedure returns are ignored.
			if(ds.Tables[0].Rows.Count>0)
			{
				// A database NULL arrives as DBNull, whose ToString() is "", so this test skips
				// the parse and leaves Id at the model's default. Every guarded field below
				// follows the same rule.
				if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				{
					model.Id=int.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
				// Unguarded string columns take ToString() directly, so a NULL becomes "" rather
				// than null.
				model.cd_id=ds.Tables[0].Rows[0]["cd_id"].ToString();
				model.serialNum=ds.Tables[0].Rows[0]["serialNum"].ToString();
				if(ds.Tables[0].Rows[0]["inTm"].ToString()!="")
				{
					// ToString() then DateTime.Parse both use the current culture, so the text
					// round-trips only while the culture is unchanged between the two calls.
					model.inTm=DateTime.Parse(ds.Tables[0].Rows[0]["inTm"].ToString());
				}
				model.inPic=ds.Tables[0].Rows[0]["inPic"].ToString();
				model.phone=ds.Tables[0].Rows[0]["phone"].ToString();
				model.inCarNo=ds.Tables[0].Rows[0]["inCarNo"].ToString();
				model.inDevAdr=ds.Tables[0].Rows[0]["inDevAdr"].ToString();
				model.inUserCode=ds.Tables[0].Rows[0]["inUserCode"].ToString();
				if(ds.Tables[0].Rows[0]["outTm"].ToString()!="")
				{
					model.outTm=DateTime.Parse(ds.Tables[0].Rows[0]["outTm"].ToString());
				}
				model.outPic=ds.Tables[0].Rows[0]["outPic"].ToString();
				model.outCarNo=ds.Tables[0].Rows[0]["outCarNo"].ToString();
				model.outDevAdr=ds.Tables[0].Rows[0]["outDevAdr"].ToString();
				model.outUserCode=ds.Tables[0].Rows[0]["outUserCode"].ToString();
				if(ds.Tables[0].Rows[0]["leaveTm"].ToString()!="")
				{
					// leaveTm is parsed as int; a value outside the Int32 range or non-numeric
					// text makes int.Parse throw and abort the whole mapping.
					model.leaveTm=int.Parse(ds.Tables[0].Rows[0]["leaveTm"].ToString());
				}
				if(ds.Tables[0].Rows[0]["shouldPay"].ToString()!="")
				{
					// decimal.Parse also follows the current culture's decimal separator, matching
					// the ToString() that produced the text.
					model.shouldPay=decimal.Parse(ds.Tables[0].Rows[0]["shouldPay"].ToString());
				}
				if(ds.Tables[0].Rows[0]["realPay"].ToString()!="")
				{
					model.realPay=decimal.Parse(ds.Tables[0].Rows[0]["realPay"].ToString());
				}
				model.cashierCode=ds.Tables[0].Rows[0]["cashierCode"].ToString();
				if(ds.Tables[0].Rows[0]["payTm"].ToString()!="")
				{
					model.payTm=DateTime.Parse(ds.Tables[0].Rows[0]["payTm"].ToString());
				}
				model.payPcAdr=ds.Tables[0].Rows[0]["payPcAdr"].ToString();
				model.remarks=ds.Tables[0].Rows[0]["remarks"].ToString();
				if(ds.Tables[0].Rows[0]["payTag"].ToString()!="")
				{
					model.payTag=int.Parse(ds.Tables[0].Rows[0]["payTag"].ToString());
				}
				if(ds.Tables[0].Rows[0]["dealTag"].ToString()!="")
				{
					model.dealTag=int.Parse(ds.Tables[0].Rows[0]["dealTag"].ToString());
				}
				// statTag is read here, although none of Add, Update or UpdateInArea sends it.
				if(ds.Tables[0].Rows[0]["statTag"].ToString()!="")
				{
					model.statTag=int.Parse(ds.Tables[0].Rows[0]["statTag"].ToString());
				}
				if(ds.Tables[0].Rows[0]["deadline"].ToString()!="")
				{
					model.deadline=DateTime.Parse(ds.Tables[0].Rows[0]["deadline"].ToString());
				}
                if (ds.Tables[0].Rows[0]["ptickets"].ToString() != "")
                {
                    model.ptickets = decimal.Parse(ds.Tables[0].Rows[0]["ptickets"].ToString());
				}
				// ParkID is assigned only when non-empty, so a NULL leaves the model's default
				// instead of "".
				if(ds.Tables[0].Rows[0]["ParkID"].ToString()!="")
				{
					model.ParkID=ds.Tables[0].Rows[0]["ParkID"].ToString();
				}
				return model;
			}
			else
			{
				// Callers must check for null; no row for the given cd_id yields null rather than
				// an empty model.
				return null;
			}
		}

        /// <summary>
        /// 入场表查询
        /// </summary>
        /// <param name="cdId"></param>
        /// <returns></returns>
        public PMS.Model.parkCharges.TmpCdInOutInforTemp GetModel_InArea(string cdId)
        {
            // Same single-parameter lookup as GetModel, sent to a different procedure.
            MySql.Data.MySqlClient.MySqlParameter[] parameters ={
					new MySql.Data.MySqlClient.MySqlParameter("rcd_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,50) };
            parameters[0].Value = cdId;
            PMS.Model.parkCharges.TmpCdInOutInforTemp model = new PMS.Model.parkCharges.TmpCdInOutInforTemp();
            // Maps the same columns as GetModel except ptickets and ParkID, which stay at the
            // model's defaults on the returned object.
            DataSet ds = DbHelperMySQL.RunProcedure("TmpCdInOutInforTemp_GetModelInArea_TY", parameters, "ds");
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Empty-string guard as in GetModel: NULL columns skip parsing and keep defaults.
                if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                {
                    model.Id = int.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                }
                model.cd_id = ds.Tables[0].Rows[0]["cd_id"].ToString();
                model.serialNum = ds.Tables[0].Rows[0]["serialNum"].ToString();
                if (ds.Tables[0].Rows[0]["inTm"].ToString() != "")
                {
                    model.inTm = DateTime.Parse(ds.Tables[0].Rows[0]["inTm"].ToString());
                }
                model.inPic = ds.Tables[0].Rows[0]["inPic"].ToString();
                model.phone = ds.Tables[0].Rows[0]["phone"].ToString();
                model.inCarNo = ds.Tables[0].Rows[0]["inCarNo"].ToString();
                model.inDevAdr = ds.Tables[0].Rows[0]["inDevAdr"].ToString();
                model.inUserCode = ds.Tables[0].Rows[0]["inUserCode"].ToString();
                if (ds.Tables[0].Rows[0]["outTm"].ToString() != "")
                {
                    model.outTm = DateTime.Parse(ds.Tables[0].Rows[0]["outTm"].ToString());
                }
                model.outPic = ds.Tables[0].Rows[0]["outPic"].ToString();
                model.outCarNo = ds.Tables[0].Rows[0]["outCarNo"].ToString();
                model.outDevAdr = ds.Tables[0].Rows[0]["outDevAdr"].ToString();
                model.outUserCode = ds.Tables[0].Rows[0]["outUserCode"].ToString();
                if (ds.Tables[0].Rows[0]["leaveTm"].ToString() != "")
                {
                    model.leaveTm = int.Parse(ds.Tables[0].Rows[0]["leaveTm"].ToString());
                }
                if (ds.Tables[0].Rows[0]["shouldPay"].ToString() != "")
                {
                    model.shouldPay = decimal.Parse(ds.Tables[0].Rows[0]["shouldPay"].ToString());
                }
                if (ds.Tables[0].Rows[0]["realPay"].ToString() != "")
                {
                    model.realPay = decimal.Parse(ds.Tables[0].Rows[0]["realPay"].ToString());
                }
                // cashierCode is unguarded, so a NULL becomes "".
                model.cashierCode = ds.Tables[0].Rows[0]["cashierCode"].ToString();
                if (ds.Tables[0].Rows[0]["payTm"].ToString() != "")
                {
                    model.payTm = DateTime.Parse(ds.Tables[0].Rows[0]["payTm"].ToString());
                }
                model.payPcAdr = ds.Tables[0].Rows[0]["payPcAdr"].ToString();
                model.remarks = ds.Tables[0].Rows[0]["remarks"].ToString();
                if (ds.Tables[0].Rows[0]["payTag"].ToString() != "")
                {
                    model.payTag = int.Parse(ds.Tables[0].Rows[0]["payTag"].ToString());
                }
                if (ds.Tables[0].Rows[0]["dealTag"].ToString() != "")
                {
                    model.dealTag = int.Parse(ds.Tables[0].Rows[0]["dealTag"].ToString());
                }
                // statTag and deadline are mapped here just as in GetModel; only ptickets and
                // ParkID are left out.
                if (ds.Tables[0].Rows[0]["statTag"].ToString() != "")
                {
                    model.statTag = int.Parse(ds.Tables[0].Rows[0]["statTag"].ToString());
                }
                if (ds.Tables[0].Rows[0]["deadline"].ToString() != "")
                {
                    model.deadline = DateTime.Parse(ds.Tables[0].Rows[0]["deadline"].ToString());
                }
                return model;
            }
            else
            {
                // Returns null when the procedure yields no rows.
                return null;
            }
        }

        /// <summary>
        /// Returns 0 only when the procedure's first cell is "0"; a null DataSet or any other value
        /// gives 1.
        /// </summary>
        public int FreeRentCarIsFull(string cd_id)
        {
            // Overwritten by the result check below, as in Add.
            int _identity = new int();
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rcd_id", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)
					};
            parameters[0].Value = cd_id;
            // The procedure name uses the TmpCdInInforTemp prefix, unlike the other procedures in
            // this class, so it must exist under exactly this name.
            DataSet ds = DbHelperMySQL.RunProcedureSW("TmpCdInInforTemp_FreeRentCarIsFull_Tao", out _identity, parameters);
            if (ds == null)
            {
                return 1;
            }
            else
            {
                // Example: a first cell of "0" returns 0, while "3" returns 1. An empty result
                // table throws at Rows[0].
                if (ds.Tables[0].Rows[0][0].ToString() == "0")
                {
                    _identity = 0;
                }
                else
                {
                    _identity = 1;
                }
                return _identity;
            }
        }

        /// <summary>
        /// 根据出场二维码和入场时间得到一个对象实体
        /// </summary>
        public PMS.Model.parkCharges.TmpCdInOutInforTemp GetModelByCardIDAndInTime(string tckCode, DateTime inTime)
        {
            // Two positional parameters, the code as VarChar(50) and the entry time as DateTime;
            // their order must match the procedure's argument order.
            MySql.Data.MySqlClient.MySqlParameter[] parameters ={
					new MySql.Data.MySqlClient.MySqlParameter("rtckCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                    new MySql.Data.MySqlClient.MySqlParameter("rinTime", MySql.Data.MySqlClient.MySqlDbType.DateTime)};
            parameters[0].Value = tckCode;
            parameters[1].Value = inTime;

            // This call goes through DbHelperSQL with the MySqlParameter array built above and
            // reads the result table named "ds".
            DataSet ds = DbHelperSQL.RunProcedure("TckBargainInfoTemp_GetModel_TckCodeAndInTime", parameters, "ds");
            // Unlike GetModel, the model is created after the query; it is still discarded when no
            // row is found.
            PMS.Model.parkCharges.TmpCdInOutInforTemp model = new PMS.Model.parkCharges.TmpCdInOutInforTemp();
            // Only the first matching row is mapped, with the same column list as GetModel,
            // including ptickets and ParkID.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Same empty-string guard: NULL columns skip parsing and keep the model's
                // defaults.
                if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                {
                    model.Id = int.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                }
                model.cd_id = ds.Tables[0].Rows[0]["cd_id"].ToString();
                model.serialNum = ds.Tables[0].Rows[0]["serialNum"].ToString();
                if (ds.Tables[0].Rows[0]["inTm"].ToString() != "")
                {
                    model.inTm = DateTime.Parse(ds.Tables[0].Rows[0]["inTm"].ToString());
                }
                model.inPic = ds.Tables[0].Rows[0]["inPic"].ToString();
                model.phone = ds.Tables[0].Rows[0]["phone"].ToString();
                model.inCarNo = ds.Tables[0].Rows[0]["inCarNo"].ToString();
                model.inDevAdr = ds.Tables[0].Rows[0]["inDevAdr"].ToString();
                model.inUserCode = ds.Tables[0].Rows[0]["inUserCode"].ToString();
                if (ds.Tables[0].Rows[0]["outTm"].ToString() != "")
                {
                    model.outTm = DateTime.Parse(ds.Tables[0].Rows[0]["outTm"].ToString());
                }
                model.outPic = ds.Tables[0].Rows[0]["outPic"].ToString();
                model.outCarNo = ds.Tables[0].Rows[0]["outCarNo"].ToString();
                model.outDevAdr = ds.Tables[0].Rows[0]["outDevAdr"].ToString();
                model.outUserCode = ds.Tables[0].Rows[0]["outUserCode"].ToString();
                if (ds.Tables[0].Rows[0]["leaveTm"].ToString() != "")
                {
                    model.leaveTm = int.Parse(ds.Tables[0].Rows[0]["leaveTm"].ToString());
                }
                if (ds.Tables[0].Rows[0]["shouldPay"].ToString() != "")
                {
                    model.shouldPay = decimal.Parse(ds.Tables[0].Rows[0]["shouldPay"].ToString());
                }
                if (ds.Tables[0].Rows[0]["realPay"].ToString() != "")
                {
                    model.realPay = decimal.Parse(ds.Tables[0].Rows[0]["realPay"].ToString());
                }
                model.cashierCode = ds.Tables[0].Rows[0]["cashierCode"].ToString();
                if (ds.Tables[0].Rows[0]["payTm"].ToString() != "")
                {
                    model.payTm = DateTime.Parse(ds.Tables[0].Rows[0]["payTm"].ToString());
                }
                model.payPcAdr = ds.Tables[0].Rows[0]["payPcAdr"].ToString();
                model.remarks = ds.Tables[0].Rows[0]["remarks"].ToString();
                if (ds.Tables[0].Rows[0]["payTag"].ToString() != "")
                {
                    model.payTag = int.Parse(ds.Tables[0].Rows[0]["payTag"].ToString());
                }
                if (ds.Tables[0].Rows[0]["dealTag"].ToString() != "")
                {
                    model.dealTag = int.Parse(ds.Tables[0].Rows[0]["dealTag"].ToString());
                }
                if (ds.Tables[0].Rows[0]["statTag"].ToString() != "")
                {
                    model.statTag = int.Parse(ds.Tables[0].Rows[0]["statTag"].ToString());
                }
                if (ds.Tables[0].Rows[0]["deadline"].ToString() != "")
                {
                    model.deadline = DateTime.Parse(ds.Tables[0].Rows[0]["deadline"].ToString());
                }
                // ptickets is parsed as decimal under the current culture, like shouldPay and
                // realPay.
                if (ds.Tables[0].Rows[0]["ptickets"].ToString() != "")
                {
                    model.ptickets = decimal.Parse(ds.Tables[0].Rows[0]["ptickets"].ToString());
                }
                // ParkID keeps its default when the column is NULL or empty.
                if (ds.Tables[0].Rows[0]["ParkID"].ToString() != "")
                {
                    model.ParkID = ds.Tables[0].Rows[0]["ParkID"].ToString();
                }
                return model;
            }
            else
            {
                // No matching row for the code and entry time yields null.
                return null;
            }
        }

		#endregion  BasicMethod

    }
}
