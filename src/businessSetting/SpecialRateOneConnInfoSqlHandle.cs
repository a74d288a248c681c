/*
 * Reads and writes per-step entries of a special rate in SpecialRateOneConnInfo, each linked to a
 * parent rate by father_id and placed by perOrder. Existence is checked on the (father_id,
 * perOrder) pair, and rows are listed either by father_id through a procedure or by SQL text built
 * from caller strings. Insert methods return the id written to the rid output, except the _WBM
 * variant, which sends rid as an input and returns the helper's result. Delete turns a helper
 * result of 1 into 0 and anything else into 1.
 */
using System;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using PMS.DBUtility;
namespace MySqlDAL.businessSetting
{
	/// <summary>
	/// 数据访问类:SpecialRateOneConnInfo
	/// </summary>
	public class SpecialRateOneConnInfoSqlHandle:IDAL.businessSetting.ISpecialRateOneConnInfoSqlHandle
	{
		public SpecialRateOneConnInfoSqlHandle()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int father_id,int perOrder)
		{
			#region 初始化参数
			int _result = 0;
			// The two parameters together identify an entry: the parent rate and its position.
			MySqlParameter[] parameters = {
					new MySqlParameter("rfather_id", MySqlDbType.Int32),
                    new MySqlParameter("rperOrder", MySqlDbType.Int32)
                                        };
			parameters[0].Value = father_id;
			parameters[1].Value = perOrder;
			#endregion

			// The pair counts as existing only when the helper returns exactly 1.
			if (DbHelperMySQL.RunProcedureC("SpecialRateOneConnInfo_Exists_Li", ref _result, parameters) == 1)
			{
				return true;
			}

			return false;
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(PMS.Model.businessSetting.SpecialRateOneConnInfo model)
		{
			#region 初始化参数
			int _result = 0;
			MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32),
					new MySqlParameter("rfather_id", MySqlDbType.Int32),
					new MySqlParameter("rperTm", MySqlDbType.Int32),
					new MySqlParameter("rperMon", MySqlDbType.Float,8),
					new MySqlParameter("rperOrder", MySqlDbType.Int32)};
			// rid is an output that receives the new entry's id, which is returned below.
			parameters[0].Direction = ParameterDirection.Output;

			parameters[1].Value = model.father_id;
			parameters[2].Value = model.perTm;
			parameters[3].Value = model.perMon;
			parameters[4].Value = model.perOrder;
			#endregion

			DbHelperMySQL.RunProcedure("SpecialRateOneConnInfo_ADD_Li", ref _result, parameters);

			// The unboxing cast throws unless the procedure wrote a boxed int to rid.
			return (int)parameters[0].Value;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PMS.Model.businessSetting.SpecialRateOneConnInfo model)
		{
			#region 初始化参数
			int _result = 0;
			MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32),
					new MySqlParameter("rfather_id", MySqlDbType.Int32),
					new MySqlParameter("rperTm", MySqlDbType.Int32),
					new MySqlParameter("rperMon", MySqlDbType.Float,8),
					new MySqlParameter("rperOrder", MySqlDbType.Int32)};
			parameters[0].Value = model.id;
			parameters[1].Value = model.father_id;
			parameters[2].Value = model.perTm;
			parameters[3].Value = model.perMon;
			parameters[4].Value = model.perOrder;
			#endregion

			int ret = DbHelperMySQL.RunProcedure("SpecialRateOneConnInfo_Update_Li", ref _result, parameters);
			// Success means a helper result of exactly 1.
			if (ret == 1)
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
        public int Delete(int id)
        {
            #region 初始化参数
            int _result = 0;
            MySqlParameter[] parameters = { new MySqlParameter("rid", MySqlDbType.Int32) };
            parameters[0].Value = id;
            #endregion

            // The mapping is inverted: a helper result of 1 returns 0, and every other result
            // returns 1.
            if (DbHelperMySQL.RunProcedure("SpecialRateOneConnInfo_Delete_Li", ref _result, parameters) == 1)
            {
                return 0;
            }

            return 1;
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(int father_id)
		{
            #region 初始化参数
            MySqlParameter[] parameters = { new MySqlParameter("rfather_id", MySqlDbType.Int32) };
            parameters[0].Value = father_id;
            #endregion

            // Entries are filtered by parent only; the result table is named
            // "SpecialRateOneConnInfo".
            return DbHelperMySQL.RunProcedure("SpecialRateOneConnInfo_GetList_Li", parameters, "SpecialRateOneConnInfo");
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// This column list leaves out id, unlike the filtered GetList for SpecialRateInfoOne.
			strSql.Append(" father_id,perTm,perMon,perOrder ");
			strSql.Append(" FROM SpecialRateOneConnInfo ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// filedOrder is always appended, so it must be a valid sort expression; Top above 0
			// adds a limit.
			strSql.Append(" order by " + filedOrder);
			if(Top>0)
			{
				strSql.Append(" limit "+Top.ToString());
			}

			return DbHelperMySQL.Query(strSql.ToString());
		}

        #endregion  BasicMethod
        /// <summary>
        /// Cloud insert that also sends the parent's RateOneId string alongside father_id.
        /// </summary>
        public int SpecialRateOneConnInfo_ADD_Cloud_Tao(PMS.Model.businessSetting.SpecialRateOneConnInfo model)
        {
            #region 初始化参数
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32),
					new MySqlParameter("rfather_id", MySqlDbType.Int32),
					new MySqlParameter("rperTm", MySqlDbType.Int32),
					new MySqlParameter("rperMon", MySqlDbType.Float,8),
                    new MySqlParameter("rperOrder", MySqlDbType.Int32),
					new MySqlParameter("rRateOneID",MySqlDbType.VarChar , 20)
            };
            parameters[0].Direction = ParameterDirection.Output;

            parameters[1].Value = model.father_id;
            parameters[2].Value = model.perTm;
            parameters[3].Value = model.perMon;
            parameters[4].Value = model.perOrder;
            parameters[5].Value = model.RateOneId;

            int _result = 0, ret;
            #endregion
            // The helper's return value is discarded, and _result is not read afterwards.
            DbHelperMySQL.RunProcedure("SpecialRateOneConnInfo_ADD_Cloud_Tao", ref _result, parameters);
            // If rid does not unbox to an int (for example null or DBNull), the method returns 1
            // instead of throwing.
            try
            {
                ret = (int)parameters[0].Value;
            }
            catch
            {
                ret = 1;
            }
            return ret;
        }

		/// <summary>
		/// Unlike the other inserts, rid keeps its default input direction and carries model.id
		/// into the procedure.
		/// </summary>
		public int SpecialRateOneConnInfo_ADD_Cloud_Tao_WBM(PMS.Model.businessSetting.SpecialRateOneConnInfo model)
		{
			#region 初始化参数
			int _result = 0;
			MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32),
					new MySqlParameter("rfather_id", MySqlDbType.Int32),
					new MySqlParameter("rperTm", MySqlDbType.Int32),
					new MySqlParameter("rperMon", MySqlDbType.Float,8),
					new MySqlParameter("rperOrder", MySqlDbType.Int32),
					new MySqlParameter("rRateOneID",MySqlDbType.VarChar , 20)
			};

			parameters[0].Value = model.id;
			parameters[1].Value = model.father_id;
			parameters[2].Value = model.perTm;
			parameters[3].Value = model.perMon;
			parameters[4].Value = model.perOrder;
			parameters[5].Value = model.RateOneId;
			#endregion

			// This returns the helper's raw result, not an id read from an output parameter.
			int ret = DbHelperMySQL.RunProcedure("SpecialRateOneConnInfo_ADD_Cloud_Tao_WBM", ref _result, parameters);
			return ret;
		}
	}
}
