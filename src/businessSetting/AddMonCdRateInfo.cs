/*
 * Stores and reads AddMonCdRateInfo rows, each tying an AddMonKindID to a StartTm–EndTm integer
 * range, a Rate and an AddMsg. Most methods call a named stored procedure through DbHelperMySQL
 * with a freshly built parameter array. DeleteList instead builds a delete statement from a list
 * of ids reduced to parsed integers, and GetMaxId asks the helper for the largest id. GetModel,
 * GetRateByInTm and GetRateByBgnAndEnd map the first returned row onto a new model in the same
 * way, and differ only in which procedure picks the row. The class keeps no state between calls.
 */
using System;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using IDAL.businessSetting;
using PMS.DBUtility;
using PMS.Model.businessSetting;
namespace MySqlDAL.businessSetting
{
	/// <summary>
	/// 数据访问类:AddMonCdRateInfo
	/// </summary>
	public class AddMonCdRateInfo:IAddMonCdRateInfo
	{
		/// <summary>
		/// The class has no fields, so each method depends only on its arguments and on the helper.
		/// </summary>
		public AddMonCdRateInfo()
		{}
		#region  BasicMethod
        /// <summary>
        /// 得到最大ID
        /// </summary>
        /// <returns></returns>
        public int GetMaxId()
        {
            // Both the column name and the table name are fixed, so this only reports on the id
            // column of AddMonCdRateInfo.
            return DbHelperMySQL.GetMaxID("id", "AddMonCdRateInfo");
        }

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int id)
		{
            // result is only passed by reference and is not read. The answer is true only when
            // RunProcedureC returns exactly 1.
            int result = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,4)	};
            parameters[0].Value = id;
            if (DbHelperMySQL.RunProcedureC("AddMonCdRateInfo_Exists", ref result, parameters) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
		}


		/// <summary>
        /// 增加一条数据  
		/// </summary>
        public int Add(PMS.Model.businessSetting.AddMonCdRateInfo model)
		{
			int result=0;
			MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,4),
					new MySqlParameter("rAddMonKindID", MySqlDbType.VarChar,50),
					new MySqlParameter("rStartTm", MySqlDbType.Int32,4),
					new MySqlParameter("rEndTm", MySqlDbType.Int32,4),
					new MySqlParameter("rRate", MySqlDbType.VarChar,50),
					new MySqlParameter("rAddMsg", MySqlDbType.VarChar,50)};
			// rid is an output: the procedure fills in the new row's id, and the method returns
			// it, so the cast needs an integer there. The ref result from the helper is not looked
			// at.
			parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = model.AddMonKindID;
			// StartTm and EndTm are sent as Int32, not as dates, so the range uses whatever
			// integer scale the model holds. Rate is sent as text of up to 50 characters.
			parameters[2].Value = model.StartTm;
			parameters[3].Value = model.EndTm;
			parameters[4].Value = model.Rate;
			parameters[5].Value = model.AddMsg;

            DbHelperMySQL.RunProcedure("AddMonCdRateInfo_ADD_Tao", ref result, parameters);
            return (int)parameters[0].Value;
		}
		/// <summary>
        /// 更新一条数据
		/// </summary>
        public bool Update(PMS.Model.businessSetting.AddMonCdRateInfo model)
		{
			int result=0;
			MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,4),
					new MySqlParameter("rAddMonKindID", MySqlDbType.VarChar,50),
					new MySqlParameter("rStartTm", MySqlDbType.Int32,4),
					new MySqlParameter("rEndTm", MySqlDbType.Int32,4),
					new MySqlParameter("rRate", MySqlDbType.VarChar,50),
					new MySqlParameter("rAddMsg", MySqlDbType.VarChar,50)};
			parameters[0].Value = model.id;
			parameters[1].Value = model.AddMonKindID;
			parameters[2].Value = model.StartTm;
			parameters[3].Value = model.EndTm;
			parameters[4].Value = model.Rate;
			parameters[5].Value = model.AddMsg;

            // Here success is read from the ref result, not from the helper's return value. Any
            // result above 0 gives true, while 0 or a negative value gives false.
            DbHelperMySQL.RunProcedure("AddMonCdRateInfo_Update_Tao", ref result, parameters);
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int id)
		{
			int result=0;
			MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,4)			};
			parameters[0].Value = id;

            // This follows the same rule as Update: true only when the ref result comes back above
            // 0.
            DbHelperMySQL.RunProcedure("AddMonCdRateInfo_Delete_Tao", ref result, parameters);
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string idlist )
		{
			// The raw list never goes into the SQL. Each comma-separated part is trimmed and kept
			// only if it parses as an int, and the kept values are rejoined with commas. For
			// example, " 3, x,5," becomes "3,5": the x and the empty tail are dropped.
			StringBuilder ids = new StringBuilder();
			foreach (string part in (idlist ?? "").Split(','))
			{
				int parsed;
				if (int.TryParse(part.Trim(), out parsed))
				{
					if (ids.Length > 0)
					{
						ids.Append(",");
					}
					ids.Append(parsed);
				}
			}
			// A null, empty or wholly non-numeric list leaves ids empty. Returning false here
			// avoids building an "in ()" statement, and the database is not touched.
			if (ids.Length == 0)
			{
				return false;
			}
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from AddMonCdRateInfo ");
			strSql.Append(" where id in ("+ids.ToString() + ")  ");
			// The result is true when at least one row was deleted. Ids that match no row do not
			// change the outcome as long as one id matched.
			int rows=DbHelperMySQL.ExecuteSql(strSql.ToString());
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public PMS.Model.businessSetting.AddMonCdRateInfo GetModel(int id)
		{
			
			MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32)			};
			parameters[0].Value = id;

            // The model is built before the query but is returned only when a row came back;
            // otherwise the method returns null.
            PMS.Model.businessSetting.AddMonCdRateInfo model = new PMS.Model.businessSetting.AddMonCdRateInfo();
			DataSet ds=DbHelperMySQL.RunProcedure("AddMonCdRateInfo_GetModel",parameters,"ds");
			if(ds.Tables[0].Rows.Count>0)
			{
                // Each column is checked for null and for empty text, which is what DBNull gives
                // from ToString. A failed check leaves that field at the new model's default.
                // Unlike ATmWork's GetModel, there is no try here, so a non-integer id, StartTm or
                // EndTm makes int.Parse throw to the caller.
                if (ds.Tables[0].Rows[0]["id"] != null && ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                if (ds.Tables[0].Rows[0]["AddMonKindID"] != null && ds.Tables[0].Rows[0]["AddMonKindID"].ToString() != "")
                {
                    model.AddMonKindID = ds.Tables[0].Rows[0]["AddMonKindID"].ToString();
                }
                if (ds.Tables[0].Rows[0]["StartTm"] != null && ds.Tables[0].Rows[0]["StartTm"].ToString() != "")
                {
                    model.StartTm = int.Parse(ds.Tables[0].Rows[0]["StartTm"].ToString());
                }
                if (ds.Tables[0].Rows[0]["EndTm"] != null && ds.Tables[0].Rows[0]["EndTm"].ToString() != "")
                {
                    model.EndTm = int.Parse(ds.Tables[0].Rows[0]["EndTm"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Rate"] != null && ds.Tables[0].Rows[0]["Rate"].ToString() != "")
                {
                    model.Rate = ds.Tables[0].Rows[0]["Rate"].ToString();
                }
                if (ds.Tables[0].Rows[0]["AddMsg"] != null && ds.Tables[0].Rows[0]["AddMsg"].ToString() != "")
                {
                    model.AddMsg = ds.Tables[0].Rows[0]["AddMsg"].ToString();
                }
				return model;
			}
			else
			{
				return null;
			}
		}


		#endregion  BasicMethod
		#region  ExtensionMethod

        /// <summary>
        /// Forwards the kind id to the procedure and returns its DataSet unchanged; the procedure
        /// decides which rows match.
        /// </summary>
        public System.Data.DataSet GetList(string AddMonKdID)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rKind", MySqlDbType.VarChar,50)		};
            parameters[0].Value = AddMonKdID;

            return DbHelperMySQL.RunProcedure("AddMonCdRateInfo_GetList_Tao", parameters, "ds");
        }

        /// <summary>
        /// 获取加价费用表
        /// </summary>
        public PMS.Model.businessSetting.AddMonCdRateInfo GetRateByInTm(string AddMonKdID,int InTm)
        {

            // The kind and a single integer time are passed, and the procedure chooses the
            // matching rate row. Only the first returned row is used, and a kind with no match
            // gives null.
            MySqlParameter[] parameters = {
					new MySqlParameter("rKind", MySqlDbType.VarChar,50),	
					new MySqlParameter("rInTm", MySqlDbType.Int32)	
                                         };
            parameters[0].Value = AddMonKdID;
            parameters[1].Value = InTm;
            PMS.Model.businessSetting.AddMonCdRateInfo model = new PMS.Model.businessSetting.AddMonCdRateInfo();
            DataSet ds = DbHelperMySQL.RunProcedure("AddMonCdRateInfo_GetRateByInTm_Tao", parameters, "ds");
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Mapping works as in GetModel: null or empty columns keep their defaults, and
                // int.Parse can throw for id, StartTm or EndTm.
                if (ds.Tables[0].Rows[0]["id"] != null && ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                if (ds.Tables[0].Rows[0]["AddMonKindID"] != null && ds.Tables[0].Rows[0]["AddMonKindID"].ToString() != "")
                {
                    model.AddMonKindID = ds.Tables[0].Rows[0]["AddMonKindID"].ToString();
                }
                if (ds.Tables[0].Rows[0]["StartTm"] != null && ds.Tables[0].Rows[0]["StartTm"].ToString() != "")
                {
                    model.StartTm = int.Parse(ds.Tables[0].Rows[0]["StartTm"].ToString());
                }
                if (ds.Tables[0].Rows[0]["EndTm"] != null && ds.Tables[0].Rows[0]["EndTm"].ToString() != "")
                {
                    model.EndTm = int.Parse(ds.Tables[0].Rows[0]["EndTm"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Rate"] != null && ds.Tables[0].Rows[0]["Rate"].ToString() != "")
                {
                    model.Rate = ds.Tables[0].Rows[0]["Rate"].ToString();
                }
                if (ds.Tables[0].Rows[0]["AddMsg"] != null && ds.Tables[0].Rows[0]["AddMsg"].ToString() != "")
                {
                    model.AddMsg = ds.Tables[0].Rows[0]["AddMsg"].ToString();
                }
                return model;
            }
            else
            {
                return null;
            }
        }
		#endregion  ExtensionMethod
        /// <summary>
        /// 获取加价费率表
        /// </summary>
        public PMS.Model.businessSetting.AddMonCdRateInfo GetRateByBgnAndEnd(string AddMonKdID, int bgn,int end)
        {

            // Looks up by kind and a bgn/end pair instead of a single time. Which row counts as
            // matching is left to the procedure.
            MySqlParameter[] parameters = {
					new MySqlParameter("rKind", MySqlDbType.VarChar,50),	
					new MySqlParameter("rbgn", MySqlDbType.Int32),		
					new MySqlParameter("rend", MySqlDbType.Int32)		
                                         };
            parameters[0].Value = AddMonKdID;
            parameters[1].Value = bgn;
            parameters[2].Value = end;
            PMS.Model.businessSetting.AddMonCdRateInfo model = new PMS.Model.businessSetting.AddMonCdRateInfo();
            DataSet ds = DbHelperMySQL.RunProcedure("AddMonCdRateInfo_GetRateByBgnAndEnd_Tao", parameters, "ds");
            // Only the first row is mapped, and any extra rows are ignored. When no row comes
            // back, the method returns null rather than an empty model.
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["id"] != null && ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                if (ds.Tables[0].Rows[0]["AddMonKindID"] != null && ds.Tables[0].Rows[0]["AddMonKindID"].ToString() != "")
                {
                    model.AddMonKindID = ds.Tables[0].Rows[0]["AddMonKindID"].ToString();
                }
                if (ds.Tables[0].Rows[0]["StartTm"] != null && ds.Tables[0].Rows[0]["StartTm"].ToString() != "")
                {
                    model.StartTm = int.Parse(ds.Tables[0].Rows[0]["StartTm"].ToString());
                }
                if (ds.Tables[0].Rows[0]["EndTm"] != null && ds.Tables[0].Rows[0]["EndTm"].ToString() != "")
                {
                    model.EndTm = int.Parse(ds.Tables[0].Rows[0]["EndTm"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Rate"] != null && ds.Tables[0].Rows[0]["Rate"].ToString() != "")
                {
                    model.Rate = ds.Tables[0].Rows[0]["Rate"].ToString();
                }
                if (ds.Tables[0].Rows[0]["AddMsg"] != null && ds.Tables[0].Rows[0]["AddMsg"].ToString() != "")
                {
                    model.AddMsg = ds.Tables[0].Rows[0]["AddMsg"].ToString();
                }
                return model;
            }
            else
            {
                return null;
            }
        }
	}
}
