using System;
using System.Data;
using System.Text;
using PMS.DBUtility;
namespace MySqlDAL.devInfo
{
	public class add_mon_to_cash_out_dev_info_tmpSqlHandle
	{
		public add_mon_to_cash_out_dev_info_tmpSqlHandle()
		{}
		#region  BasicMethod

		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId()
		{
		return DbHelperMySQL.GetMaxID("id", "add_mon_to_cash_out_dev_info_tmp"); 
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int id)
		{
			return false;
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(PMS.Model.devInfo.add_mon_to_cash_out_dev_info_tmp model)
		{
			return 0;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PMS.Model.devInfo.add_mon_to_cash_out_dev_info_tmp model)
		{
			return true;
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int  Delete(int id)
		{
			return 0;
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PMS.Model.devInfo.add_mon_to_cash_out_dev_info_tmp GetModel(string devAdr, string userCode)
		{
			return null;
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
        StringBuilder strSql = new StringBuilder();
			strSql.Append("select id,uCode,devAdr,yuan_1,yuan_5,yuan_10,yuan_20,yuan_50,yuan_100,dealTm,dealMon,Add_msg ");
			strSql.Append(" FROM add_mon_to_cash_out_dev_info_tmp ");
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
       StringBuilder strSql = new StringBuilder();
			strSql.Append("select ");
			strSql.Append(" id,uCode,devAdr,yuan_1,yuan_5,yuan_10,yuan_20,yuan_50,yuan_100,dealTm,dealMon,Add_msg ");
			strSql.Append(" FROM add_mon_to_cash_out_dev_info_tmp ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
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
