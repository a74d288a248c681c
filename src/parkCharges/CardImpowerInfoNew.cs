/*
 * Offers the same stored-procedure calls as CardImpowerInfo for card authorization records. It
 * adds a paged list that also reports a total count, and direct SQL for room numbers and vehicle
 * status checks. Procedure calls pass typed MySqlParameter arrays to DbHelperMySQL. The extension
 * methods build SQL text with StringBuilder and route every embedded value through EscapeSql
 * first. The vehicle checks consult TmpCdInOutInfoTemp and AllCdInfo in a fixed order and stop as
 * soon as one lookup decides the answer. No instance state is kept.
 */
using System;
using System.Data;
using System.Text;
using PMS.DBUtility;
using MySql.Data.MySqlClient;
using PMS.Model.parkCharges;

namespace MySqlDAL.parkCharges
{
    /// <summary>
    /// 数据访问类:CardImpowerInfoNew
    /// </summary>
    public class CardImpowerInfoNew : IDAL.parkCharges.ICardImpowerInfoNew
    {
        public CardImpowerInfoNew()
        { }
        #region  BasicMethod

        /// <summary>
        /// 获得最大ID
        /// </summary>
        public int GetMaxId()
        {
            // Reads the highest id of CardImpowerInfo, the table that the procedure-based methods
            // in both classes work on.
            return DbHelperMySQL.GetMaxID("id", "CardImpowerInfo");
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int id)
        {
            int cmdresult = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32)			};
            parameters[0].Value = id;

            // As in CardImpowerInfo.Exists, only a result code of exactly 1 counts as existing.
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
        /// Works like CardImpowerInfo.Add: the new id comes back through the output parameter rid,
        /// never from model.id.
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
            parameters[0].Direction = System.Data.ParameterDirection.Output;
            parameters[1].Value = model.OpreateType;
            parameters[2].Value = model.CardType;
            parameters[3].Value = model.CardCode;
            parameters[4].Value = model.CheckInTm;
            parameters[5].Value = model.CheckOutTm;
            parameters[6].Value = model.CheckDays;
            parameters[7].Value = model.AddMsg;

            DbHelperMySQL.RunProcedure("CardImpowerInfo_ADD_Tao", ref cmdresult, parameters);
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
            // rid is an input here, so the record to change is chosen by model.id.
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
        /// 更新一条数据
        /// </summary>
        public void Update(string cdid, string roomNo)
        {
            // Changes RoomNo on a single row of TmpCdInOutInfoTemp. Among that card's rows with
            // dealTag 0, ORDER BY id DESC LIMIT 1 picks the one with the highest id. For example,
            // if rows 5 and 9 both match, only row 9 changes. If no row matches, nothing is
            // updated.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE TmpCdInOutInfoTemp ");
            // Both values are escaped and quoted, so a null roomNo is written as an empty string,
            // not as NULL.
            strSql.Append("SET RoomNo='" + EscapeSql(roomNo) + "' ");
            strSql.Append("WHERE dealTag=0 and cd_id='" + EscapeSql(cdid) + "' ");
            strSql.Append("ORDER BY id DESC LIMIT 1");
            DbHelperMySQL.ExecuteSql(strSql.ToString());
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int id)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32)			};
            // Removal is by numeric id through the same procedure that CardImpowerInfo.Delete
            // uses.
            parameters[0].Value = id;
            int cmdresult = 0;
            DbHelperMySQL.RunProcedure("CardImpowerInfo_Delete_Tao", ref cmdresult, parameters);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.parkCharges.CardImpowerInfo GetModel(string cdId)
        {
            // Uses the same mapping as CardImpowerInfo.GetModel: the first row becomes the model,
            // "" from a NULL column keeps the default, and no rows returns null.
            MySqlParameter[] parameters = {
					new MySqlParameter("rCardCode", MySqlDbType.VarChar,50)			};
            parameters[0].Value = cdId;

            PMS.Model.parkCharges.CardImpowerInfo model = new PMS.Model.parkCharges.CardImpowerInfo();
            DataSet ds;
            ds = DbHelperMySQL.RunProcedure("CardImpowerInfo_GetModel_Tao", parameters, "ds");
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                model.OpreateType = ds.Tables[0].Rows[0]["OpreateType"].ToString();
                model.CardType = ds.Tables[0].Rows[0]["CardType"].ToString();
                model.CardCode = ds.Tables[0].Rows[0]["CardCode"].ToString();
                if (ds.Tables[0].Rows[0]["CheckInTm"].ToString() != "")
                {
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
                    model.ExpectTm = DateTime.Parse(ds.Tables[0].Rows[0]["ExpectTm"].ToString());
                }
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
            parameters[0].Value = cdId;

            return DbHelperMySQL.RunProcedure("CardImpowerInfo_GetModel_Tao", parameters, "ds");
        }

        /// <summary>
        /// 未出场查询
        /// </summary>
        public DataSet GetList(string UserCode, int startindex, int endindex, out int RecordCountIn, DateTime startTime, DateTime endTime)
        {
            // startindex and endindex are passed through unchanged, so the procedure alone decides
            // how they bound the page.
            MySqlParameter[] parameters = {
					new MySqlParameter("rAddMsg",MySqlDbType.VarChar,50),
                    new MySqlParameter("rstartIndex",MySqlDbType.Int32), 
                    new MySqlParameter("rendIndex",MySqlDbType.Int32),
                    new MySqlParameter("rstartTime",MySqlDbType.DateTime),
                    new MySqlParameter("rendTime",MySqlDbType.DateTime)};
            // The user code again travels in rAddMsg, and startTime and endTime are sent as
            // non-null values.
            parameters[0].Value = UserCode;
            parameters[1].Value = startindex;
            parameters[2].Value = endindex;
            parameters[3].Value = startTime;
            parameters[4].Value = endTime;

            DataSet ds = DbHelperMySQL.RunProcedure("CardImpowerInfo_GetList_NoCheckOut_Tao", parameters, "CardImpowerInfo");
            // The procedure must return a second result set whose first cell holds the total. It
            // is parsed from text, so a missing second table, an empty one or a NULL count throws
            // here, and no DataSet is returned.
            RecordCountIn = int.Parse(ds.Tables[1].Rows[0][0].ToString());
            // The returned DataSet still holds the count table at index 1 next to the page of rows
            // at index 0.
            return ds;
        }


        /// <summary>
        /// 分卡入场明细
        /// </summary>
        /// <param name="Code">卡号</param>
        /// <returns></returns>
        public DataSet CardInOutInfo_Tao(string Code)
        {
            // The card code is bound to rcdCode; the rows come back in a table named
            // "CardImpowerInfo".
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
            // Same crossover as the other class: User fills rAddMsg and Type fills rIsTag.
            parameters[0].Value = User;
            parameters[1].Value = Type;
            parameters[2].Value = invalidBgn;
            parameters[3].Value = invalidEnd;
            parameters[4].Value = outvalidBgn;
            parameters[5].Value = outvalidEnd;
            // Only the table named "CardImpowerInfo" is returned to the caller.
            return DbHelperMySQL.RunProcedure("CardImpowerInfo_GetByList_Tao", parameters, "CardImpowerInfo").Tables["CardImpowerInfo"];
        }
        #endregion  BasicMethod


        #region ExtensionMethod
        /// <summary>
        /// 获取车辆最后赋权类型
        /// </summary>
        public string GetOperateType(string carCode)
        {
            // Gets OpreateType from the card's newest CardImpowerInfo row, where newest means the
            // highest id.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT OpreateType ");
            strSql.Append("FROM CardImpowerInfo ");
            strSql.Append("WHERE CardCode = '" + EscapeSql(carCode) + "' ");
            strSql.Append("ORDER BY id DESC LIMIT 1");
            // A null scalar, meaning no row for this card, yields a fixed fallback text, so
            // callers always get a string. When a row exists, the same SQL is run a second time to
            // get the returned value.
            if (DbHelperMySQL.GetSingle(strSql.ToString()) == null)
            {
                return "退宿";
            }
            else
            {
                return (string)DbHelperMySQL.GetSingle(strSql.ToString());
            }
        }

        public bool IsTempCard(string carCode)
        {
            // Decides in two steps: first whether the card has a TmpCdInOutInfoTemp row without an
            // exit time, then how AllCdInfo tags it.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT cd_id ");
            strSql.Append("FROM TmpCdInOutInfoTemp ");
            strSql.Append("WHERE cd_id ='" + EscapeSql(carCode) + "' ");
            // outTm is null limits the match to rows with no recorded exit; one such row is
            // enough.
            strSql.Append("AND outTm is null");
            if (DbHelperMySQL.GetSingle(strSql.ToString()) == null)//判断是否在场
            {
                return false;
            }
            else
            {
                // Clears the builder so it can be reused for the second query.
                strSql.Remove(0, strSql.Length);
                strSql.Append("SELECT cdKdTag ");
                strSql.Append("FROM AllCdInfo ");
                strSql.Append("WHERE cdId = '" + EscapeSql(carCode) + "' ");
                // Trace: an open row with cdKdTag 2 gives false. An open row with any other tag,
                // or with no AllCdInfo row, gives true. No open row returns false before AllCdInfo
                // is consulted.
                object cdKdTag = DbHelperMySQL.GetSingle(strSql.ToString());
                if (cdKdTag != null && (int)cdKdTag == 2)//判断非临时车
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Returns true if the code is known in either table. AllCdInfo is checked first, and
        /// TmpCdInOutInfoTemp is searched only when that lookup yields null.
        /// </summary>
        public bool IsCarContain(string carcode)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT cdKdTag ");
            strSql.Append("FROM AllCdInfo ");
            strSql.Append("WHERE cdId = '" + EscapeSql(carcode) + "' ");
            if (DbHelperMySQL.GetSingle(strSql.ToString()) == null)
            {
                strSql.Remove(0, strSql.Length);
                // Unlike IsTempCard, this lookup ignores outTm, so a card whose visit has already
                // ended still counts.
                strSql.Append("SELECT cd_id FROM TmpCdInOutInfoTemp WHERE cd_id ='" + EscapeSql(carcode) + "' ");
                if (DbHelperMySQL.GetSingle(strSql.ToString()) == null)//判断不是临时车
                {
                    return false;
                }
                return true;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Escapes quotes and other special characters with MySqlHelper.EscapeString. Null becomes
        /// an empty string, so each caller embeds text between quotes and never a NULL.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return MySqlHelper.EscapeString(value ?? "");
        }
        #endregion ExtensionMethod
    }
}
