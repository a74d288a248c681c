/*
 * Reads and deletes rows of the pushinfodetail_welrero table through DbHelperMySQL, building each
 * statement as plain text from the arguments.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Common;
using PMS.Model.PushInfo;
using IDAL.ThirdService;
using PMS.DBUtility;
namespace MySqlDAL.ThirdService
{
    /// <summary>
    /// 数据访问类:PushInfoDetail_WELRERO
    /// </summary>
    public class PushInfoDetail_WELRERO : IPushInfoDetail_WELRERO
    {
        /// <summary>
        /// The limit of pushNumber rows is added only together with a non-blank filter; with a
        /// blank strWhere the whole table comes back without a limit.
        /// </summary>
        public DataSet GetList(string strWhere, int pushNumber)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM pushinfodetail_welrero ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere + " limit "+ pushNumber);
            }
            return DbHelperMySQL.Query(strSql.ToString());
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(PushInfoDetail detail)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete ");
            // Removes the row whose id equals detail.id and returns whatever
            // DbHelperMySQL.ExecuteSql gives back for that statement.
            strSql.Append(" FROM pushinfodetail_welrero where id=" + detail.id);
            return DbHelperMySQL.ExecuteSql(strSql.ToString());
        }
    }
}
