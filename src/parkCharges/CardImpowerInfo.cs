/*
 * Maps card authorization records to MySQL stored procedures through DbHelperMySQL, using one
 * procedure per operation. Add, Update and Delete fill a positional parameter array and run it
 * with a ref result code. The reads either return the procedure's DataSet or DataTable unchanged
 * or, in GetModel, copy the first row into a PMS.Model.parkCharges.CardImpowerInfo. Exists, Update
 * and Delete key on the numeric id, while the lookups key on the card code. The class holds no
 * state, so calls may come in any order.
 */
using System;
using System.Data;
using PMS.DBUtility;
using MySql.Data.MySqlClient;
using PMS.Model.parkCharges;

namespace MySqlDAL.parkCharges
{
    /// <summary>
    /// 数据访问类:CardImpowerInfo
    /// </summary>
    public class CardImpowerInfo : IDAL.parkCharges.ICardImpowerInfo
    {
        public CardImpowerInfo()
        { }
        #region  BasicMethod

        /// <summary>
        /// 获得最大ID
        /// </summary>
        public int GetMaxId()
        {
            // Asks the helper for the highest id in CardImpowerInfo; it is the only member here
            // that goes through no stored procedure.
            return DbHelperMySQL.GetMaxID("id", "CardImpowerInfo");
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int id)
        {
            int cmdresult = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32)};
            parameters[0].Value = id;

            // RunProcedureC writes its result code into cmdresult. Only exactly 1 counts as found,
            // so 0, a negative code or any count above 1 yields false.
            DbHelperMySQL.RunProcedureC("CardImpowerInfo_Exists_Tao", ref cmdresult, parameters);
            if (cmdresult == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Inserts a record and returns the id that the procedure reports; model.id is never sent,
        /// because slot 0 carries no input value.
        /// </summary>
        public int Add(PMS.Model.parkCharges.CardImpowerInfo model)
        {
            int cmdresult = 0;

            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32),
					new MySqlParameter("rOpreateType", MySqlDbType.VarChar,50),
					new MySqlParameter("rCardType", MySqlDbType.VarChar,50),
					new MySqlParameter("rCardCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rCheckInTm", MySqlDbType.DateTime),
					new MySqlParameter("rCheckOutTm", MySqlDbType.DateTime),
					new MySqlParameter("rCheckDays", MySqlDbType.Int32,20),
					new MySqlParameter("rAddMsg", MySqlDbType.VarChar,50)};
            // Marking rid as output lets the procedure's new id flow back into
            // parameters[0].Value. Without this, the read after the call would not see that id.
            parameters[0].Direction = System.Data.ParameterDirection.Output;
            parameters[1].Value = model.OpreateType;
            parameters[2].Value = model.CardType;
            parameters[3].Value = model.CardCode;
            parameters[4].Value = model.CheckInTm;
            parameters[5].Value = model.CheckOutTm;
            parameters[6].Value = model.CheckDays;
            parameters[7].Value = model.AddMsg;
            DbHelperMySQL.RunProcedure("CardImpowerInfo_ADD_Tao", ref cmdresult, parameters);
            // The unboxing cast expects the output value to come back as a 32-bit integer.
            return (int)parameters[0].Value;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(PMS.Model.parkCharges.CardImpowerInfo model)
        {
            int cmdresult = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32),
					new MySqlParameter("rOpreateType", MySqlDbType.VarChar,50),
					new MySqlParameter("rCardType", MySqlDbType.VarChar,50),
					new MySqlParameter("rCardCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rCheckInTm", MySqlDbType.DateTime),
					new MySqlParameter("rCheckOutTm", MySqlDbType.DateTime),
					new MySqlParameter("rCheckDays", MySqlDbType.Int32,20),
					new MySqlParameter("rAddMsg", MySqlDbType.VarChar,50)};
            // Here rid is an input that picks the record, unlike Add. Each index must stay aligned
            // with the parameter declared at the same position above.
            parameters[0].Value = model.id;
            parameters[1].Value = model.OpreateType;
            parameters[2].Value = model.CardType;
            parameters[3].Value = model.CardCode;
            parameters[4].Value = model.CheckInTm;
            parameters[5].Value = model.CheckOutTm;
            parameters[6].Value = model.CheckDays;
            parameters[7].Value = model.AddMsg;

            DbHelperMySQL.RunProcedure("CardImpowerInfo_Update_Tao", ref cmdresult, parameters);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int id)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32)			};
            // Delete keys on the numeric id, whereas GetModel and the list lookups key on the card
            // code.
            parameters[0].Value = id;
            int cmdresult = 0;
            DbHelperMySQL.RunProcedure("CardImpowerInfo_Delete_Tao", ref cmdresult, parameters);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.parkCharges.CardImpowerInfo GetModel(string cdId)
        {
            // Looks up by card code, not id. Only the first row of the first result table is
            // mapped, so any further rows for the same card are dropped.
            MySqlParameter[] parameters = {
					new MySqlParameter("rCardCode", MySqlDbType.VarChar,50)			};
            parameters[0].Value = cdId;

            PMS.Model.parkCharges.CardImpowerInfo model = new PMS.Model.parkCharges.CardImpowerInfo();
            DataSet ds;
            ds = DbHelperMySQL.RunProcedure("CardImpowerInfo_GetModel_Tao", parameters, "ds");
            // No rows gives null rather than an empty model, so callers must check for null.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // A database NULL becomes "" through ToString, so each nullable column is tested
                // for "" before parsing and otherwise left at the model's default.
                if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                model.OpreateType = ds.Tables[0].Rows[0]["OpreateType"].ToString();
                model.CardType = ds.Tables[0].Rows[0]["CardType"].ToString();
                model.CardCode = ds.Tables[0].Rows[0]["CardCode"].ToString();
                if (ds.Tables[0].Rows[0]["CheckInTm"].ToString() != "")
                {
                    // DateTime.Parse reads the text under the current culture, the same culture
                    // ToString used to produce it.
                    model.CheckInTm = DateTime.Parse(ds.Tables[0].Rows[0]["CheckInTm"].ToString());
                }
                if (ds.Tables[0].Rows[0]["CheckOutTm"].ToString() != "")
                {
                    model.CheckOutTm = DateTime.Parse(ds.Tables[0].Rows[0]["CheckOutTm"].ToString());
                }
                if (ds.Tables[0].Rows[0]["CheckDays"].ToString() != "")
                {
                    model.CheckDays = int.Parse(ds.Tables[0].Rows[0]["CheckDays"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ExpectTm"].ToString() != "")
                {
                    // ExpectTm, Remark and RoomNo are read here although Add and Update never send
                    // them; their values come only from what the procedure returns.
                    model.ExpectTm = DateTime.Parse(ds.Tables[0].Rows[0]["ExpectTm"].ToString());
                }
                // String columns are copied without a check, so a NULL arrives as an empty string.
                model.AddMsg = ds.Tables[0].Rows[0]["AddMsg"].ToString();
                model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                model.RoomNo = ds.Tables[0].Rows[0]["RoomNo"].ToString();
                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public DataSet GetModelByID(string cdId)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rCardCode", MySqlDbType.VarChar,50)			};
            // Uses the same procedure and parameter as GetModel but returns the unmapped DataSet,
            // so the argument is a card code.
            parameters[0].Value = cdId;

            return DbHelperMySQL.RunProcedure("CardImpowerInfo_GetModel_Tao", parameters, "ds");
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string UserCode)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rAddMsg",MySqlDbType.VarChar,50)};
            // The user code is passed in rAddMsg, the slot that Add fills from model.AddMsg.
            parameters[0].Value = UserCode;

            return DbHelperMySQL.RunProcedure("CardImpowerInfo_GetList_Tao", parameters, "CardImpowerInfo");
        }


        /// <summary>
        /// 分卡入场明细
        /// </summary>
        /// <param name="Code">卡号</param>
        /// <returns></returns>
        public DataSet CardInOutInfo_Tao(string Code)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdCode",MySqlDbType.VarChar,50)};
            parameters[0].Value = Code;

            return DbHelperMySQL.RunProcedure("CardInOutInfo_Tao", parameters, "CardImpowerInfo");
        }

        /// <summary>
        /// 卡赋权-查询
        /// </summary>
        /// <param name="Type">操作类型</param>
        /// <param name="User">操作人</param>
        /// <param name="invalidBgn">入场时间-开始</param>
        /// <param name="invalidEnd">入场时间-结束</param>
        /// <param name="outvalidBgn">出场时间-开始</param>
        /// <param name="outvalidEnd">出场时间-结束</param>
        /// <returns></returns>
        public DataTable GetCardInPowerInfo(string Type, string User, DateTime? invalidBgn, DateTime? invalidEnd, DateTime? outvalidBgn, DateTime? outvalidEnd)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rAddMsg", MySqlDbType.VarChar,50),
					new MySqlParameter("rIsTag", MySqlDbType.VarChar,50),
					new MySqlParameter("rCheckInBgn",MySqlDbType.DateTime),
					new MySqlParameter("rCheckInEnd",MySqlDbType.DateTime),
					new MySqlParameter("rCheckOutBgn",MySqlDbType.DateTime),
					new MySqlParameter("rCheckOutEnd",MySqlDbType.DateTime)};
            // The arguments cross over: User, the second argument, goes to rAddMsg in slot 0, and
            // Type goes to rIsTag in slot 1.
            parameters[0].Value = User;
            parameters[1].Value = Type;
            // Each bound is nullable; an unset one is boxed as null and passed that way, so how an
            // open range filters is left to the procedure.
            parameters[2].Value = invalidBgn;
            parameters[3].Value = invalidEnd;
            parameters[4].Value = outvalidBgn;
            parameters[5].Value = outvalidEnd;
            // Only the table named "CardImpowerInfo" is returned; any other result set from the
            // procedure is discarded.
            return DbHelperMySQL.RunProcedure("CardImpowerInfo_GetByList_Tao", parameters, "CardImpowerInfo").Tables["CardImpowerInfo"];
        }
        #endregion  BasicMethod
    }
}
