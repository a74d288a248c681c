/*
 * Reads and writes per-area parking count settings through DbHelperMySQL: temporary, ticket,
 * monthly, added-monthly, number, VIP and city car counts, keyed by AreaKd1Id. Add, Update,
 * Delete, Exists and GetModel each fill an ordered MySqlParameter array and call a stored
 * procedure. The two GetList overloads build plain SELECT text over the ParkingNumberManage table.
 * GetModel and Update use the same eight fields, so a model read by GetModel can be changed and
 * passed to Update.
 */
using System;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using IDAL.parkCharges;
using PMS.DBUtility;
namespace MySqlDAL.parkCharges
{
	/// <summary>
	/// Space数据访问类:ParkingNumberManage
	/// </summary>
	public class ParkingNumberManage:IParkingNumberManage
	{
		public ParkingNumberManage()
		{}
		#region  BasicMethod
		
		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId()
		{
			// The helper receives the key column name and the table name; the result is whatever
			// it derives from those two names.
			return DbHelperMySQL.GetMaxID("AreaKd1Id", "ParkingNumberManage"); 
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int AreaKd1Id)
		{
			int _result = 0;
			MySqlParameter[] parameters = {
					new MySqlParameter("rAreaKd1Id", MySqlDbType.Int32,11)};
			parameters[0].Value = AreaKd1Id;

			// Only the helper's return value decides the answer: exactly 1 gives true, and any
			// other value, such as 0 or 2, gives false; the out value _result is not consulted.
			if(DbHelperMySQL.RunProcedureC("UP_ParkingNumberManage_Exists", parameters, out _result) == 1)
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
		public int Add(int AreaID)
		{
            int _result = 0;
			MySqlParameter[] parameters = {
					new MySqlParameter("rareaOneId", MySqlDbType.Int32)
                                             };
            parameters[0].Value = AreaID;
            // The procedure receives only the area id, and the status the helper writes to _result
            // is returned unchanged.
            DbHelperMySQL.RunProcedure("ParkingNumberManage_InsertAll_LY", out _result, parameters);
            return _result;
		}


        public int Update(PMS.Model.parkCharges.ParkingNumberManage model)
        {
            int _result = 0;
            // Values are assigned below by index, so adding or reordering entries here must be
            // mirrored in the assignments at indexes 0 to 7.
            MySqlParameter[] parameters = {
					new MySqlParameter("rTmpCdCarsNumber", MySqlDbType.Int32,3),
					new MySqlParameter("rTmpTicketCarsNumber", MySqlDbType.Int32,3),
					new MySqlParameter("rMonCdCarsNumber", MySqlDbType.Int32,3),
					new MySqlParameter("rAddMonCdCarNum", MySqlDbType.Int32,3),
					new MySqlParameter("rNumCdCars", MySqlDbType.Int32,3),
					new MySqlParameter("rVIPCdCars", MySqlDbType.Int32,3),
					new MySqlParameter("rCityCdCars", MySqlDbType.Int32,3),
					new MySqlParameter("rareaOneId", MySqlDbType.Int32)
                                      };
            parameters[0].Value = model.TmpCdCarsNumber;
            parameters[1].Value = model.TmpTicketCarsNumber;
            parameters[2].Value = model.MonCdCarsNumber;
            parameters[3].Value = model.AddMonCdCarNum;
            parameters[4].Value = model.NumCdCars;
            parameters[5].Value = model.VIPCdCars;
            parameters[6].Value = model.CityCdCars;
            parameters[7].Value = model.AreaKd1Id;

            DataSet ds = DbHelperMySQL.RunProcedureSW("ParkingNumberManage_UpNumber_Tao", out _result, parameters);
            // A null DataSet yields 1, the same value as the non-zero case below.
            if (ds == null)
            {
                return 1;
            }
            // The first cell of the first result table decides the outcome: text "0" gives 0, and
            // anything else, such as "1" or "-2", gives 1. A result with no table or no row throws
            // here.
            if (ds.Tables[0].Rows[0][0].ToString() == "0")
            {
                _result = 0;
            }
            else
            {
                _result = 1;
            }
            return _result;
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(int AreaKd1Id)
		{    
            int _result = 0;
			MySqlParameter[] parameters = {
					new MySqlParameter("rAreaKd1Id", MySqlDbType.Int32,11)};
			parameters[0].Value = AreaKd1Id;

            DbHelperMySQL.RunProcedure("UP_ParkingNumberManage_Delete", out _result, parameters);
            return _result;
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PMS.Model.parkCharges.ParkingNumberManage GetModel(int AreaKd1Id)
		{
			
			MySqlParameter[] parameters = {
					new MySqlParameter("rareaOneId", MySqlDbType.Int32)  }; 
			parameters[0].Value = AreaKd1Id;
			
			PMS.Model.parkCharges.ParkingNumberManage model=new PMS.Model.parkCharges.ParkingNumberManage();
            DataSet ds = DbHelperMySQL.RunProcedure("ParkingNumberManage_GetAll_LY", parameters, "ds");
			int row = 0;
			// Null is returned when there is no DataSet, no table, or no row; if several rows come
			// back, only the first is read.
			if(ds!=null && ds.Tables.Count>0 && ds.Tables[row].Rows.Count > 0)
			{
				// A database NULL converts to an empty string, so that column is skipped and the
				// model keeps its default value; non-numeric text would make int.Parse throw.
				if(ds.Tables[row].Rows[0]["TmpCdCarsNumber"].ToString()!="")
				{
					model.TmpCdCarsNumber=int.Parse(ds.Tables[row].Rows[0]["TmpCdCarsNumber"].ToString());
				}
				if(ds.Tables[row].Rows[0]["TmpTicketCarsNumber"].ToString()!="")
				{
					model.TmpTicketCarsNumber=int.Parse(ds.Tables[row].Rows[0]["TmpTicketCarsNumber"].ToString());
				}
				if(ds.Tables[row].Rows[0]["MonCdCarsNumber"].ToString()!="")
				{
					model.MonCdCarsNumber=int.Parse(ds.Tables[row].Rows[0]["MonCdCarsNumber"].ToString());
				}
				if(ds.Tables[row].Rows[0]["AddMonCdCarNum"].ToString()!="")
				{
					model.AddMonCdCarNum=int.Parse(ds.Tables[row].Rows[0]["AddMonCdCarNum"].ToString());
				}
				if(ds.Tables[row].Rows[0]["NumCdCars"].ToString()!="")
				{
					model.NumCdCars=int.Parse(ds.Tables[row].Rows[0]["NumCdCars"].ToString());
				}
				if(ds.Tables[row].Rows[0]["VIPCdCars"].ToString()!="")
				{
					model.VIPCdCars=int.Parse(ds.Tables[row].Rows[0]["VIPCdCars"].ToString());
				}
				if(ds.Tables[row].Rows[0]["CityCdCars"].ToString()!="")
				{
					model.CityCdCars=int.Parse(ds.Tables[row].Rows[0]["CityCdCars"].ToString());
				}
				if(ds.Tables[row].Rows[0]["AreaKd1Id"].ToString()!="")
				{
					model.AreaKd1Id=int.Parse(ds.Tables[row].Rows[0]["AreaKd1Id"].ToString());
				}
				return model;
			}
			
			return null;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{			
            StringBuilder strSql=new StringBuilder();
			strSql.Append("select TmpCdCarsNumber,TmpTicketCarsNumber,MonCdCarsNumber,AddMonCdCarNum,NumCdCars,VIPCdCars,CityCdCars,AreaKd1Id ");
			strSql.Append(" FROM ParkingNumberManage ");
			// strWhere is appended as SQL text after "where"; an empty or whitespace-only value
			// returns every row, and a null value throws on Trim.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperMySQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			strSql.Append(" TmpCdCarsNumber,TmpTicketCarsNumber,MonCdCarsNumber,AddMonCdCarNum,NumCdCars,VIPCdCars,CityCdCars,AreaKd1Id ");
			strSql.Append(" FROM ParkingNumberManage ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// The order clause is always added, so filedOrder must be a valid ORDER BY expression.
			// A Top of 0 or less omits the limit, while Top = 5 appends " limit 5".
			strSql.Append(" order by " + filedOrder);
			if(Top>0)
			{
				strSql.Append(" limit "+Top.ToString());
			}
			return DbHelperMySQL.Query(strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
