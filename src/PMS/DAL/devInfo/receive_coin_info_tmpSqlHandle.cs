using System;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using PMS.DBUtility;//Please add references
using PMS.Model.devInfo;
namespace PMS.DAL.devInfo
{
	/// <summary>
	/// 数据访问类:receive_coin_info_tmp
	/// </summary>
	public class receive_coin_info_tmpSqlHandle
	{
		public receive_coin_info_tmpSqlHandle()
		{}
		#region  BasicMethod

		
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string serialNum)
		{
            return false;
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(receive_coin_info_tmp model)
		{
            return 0;
		}
        /// <summary>
        /// 增加一条数据(总广场的)
        /// </summary>
        public int AddBus(receive_coin_info_tmp model)
        {
            return 0;
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(receive_coin_info_tmp model)
		{
            return false;
		}
        /// <summary>
        /// 清空数据
        /// </summary>
        /// <returns></returns>
        public bool Update(string devAdr)
        {
            return false;
        }
		
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(string serialNum,int Id)
		{
            return 0;
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PMS.Model.devInfo.receive_coin_info_tmp GetModel(string serialNum,int Id)
		{
			
            return null;
		}
       

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Id,serialNum,devAdr,dealTm,empCode,Jiao_5,yuan_1,Is_clear,Clear_tm ");
			strSql.Append(" FROM receive_coin_info_tmp ");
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
			strSql.Append(" Id,serialNum,devAdr,dealTm,empCode,Jiao_5,yuan_1,Is_clear,Clear_tm ");
			strSql.Append(" FROM receive_coin_info_tmp ");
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
