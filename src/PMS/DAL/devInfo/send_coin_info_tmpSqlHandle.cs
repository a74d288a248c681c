using System;
using System.Data;
using System.Text;
using PMS.DBUtility;
using MySql.Data.MySqlClient;

namespace PMS.DAL.devInfo
{
    /// <summary>
    /// 现金投入CRC缓存表
    /// </summary>
    public class send_coin_info_tmpSqlHandle
    {
        public send_coin_info_tmpSqlHandle()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string serialNum, int Id)
        {
            return false;
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PMS.Model.devInfo.send_coin_info_tmp model)
        {
            
            // The write methods of this class touch no data; they always return 0, true or null as
            // shown.
            return 0;
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int AddBus(PMS.Model.devInfo.send_coin_info_tmp model)
        {

            return 0;
        }
        /// <summary>
        /// 单笔写入，返回SerialNum
        /// </summary>
        /// <param name="model"></param>
        /// <returns>SerialNum</returns>
        public int AddOne(PMS.Model.devInfo.send_coin_info_tmp model)
        {

            return 0;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PMS.Model.devInfo.send_coin_info_tmp model)
        {
            return true;
        }

        /// <summary>
        /// 更新战位号对应的记录
        /// </summary>
        public bool Update(string devAdr)
        {
            return true;
        }
        /// <summary>
        /// 批量删除一条数据
        /// </summary>
        public int Delete(string serialNum, int Id)
        {
            return 0;
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.devInfo.send_coin_info_tmp GetModel(string serialNum)
        {
                return null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            // strWhere is put into the statement as raw SQL and must not be null; an empty or
            // blank value selects the whole table.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Id,serialNum,devAdr,coinDevAdr,dealTm,empCode,Jiao_5,yuan_1,Deal_tag,Is_clear,Clear_tm ");
            strSql.Append(" FROM send_coin_info_tmp ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperMySQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            strSql.Append(" Id,serialNum,devAdr,coinDevAdr,dealTm,empCode,Jiao_5,yuan_1,Deal_tag,Is_clear,Clear_tm ");
            strSql.Append(" FROM send_coin_info_tmp ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder is appended without checks and must hold a valid ordering expression.
            strSql.Append(" order by " + filedOrder);
            // Only a positive Top adds a LIMIT clause, so zero or less returns all matching rows.
            if (Top > 0)
            {
                strSql.Append(" limit " + Top.ToString());
            }
            return DbHelperMySQL.Query(strSql.ToString());
        }

        #endregion  BasicMethod
    }
}
