/*
 * Reads and writes several kinds of log: login, card-use, error-scan and up/down message records
 * go through MySQL stored procedures via DbHelperMySQL.RunProcedure, while the data-operation log
 * is a slash-separated GB2312 text file read and appended locally. Each query method fills an
 * array of typed parameters in positional order, runs one procedure and returns the DataSet's
 * table named "ds". Methods with a language argument pick the English procedure only for "en". The
 * static constructor registers code-page encodings before any GB2312 reader or writer is created.
 */
using IDAL.logs;
using MySql.Data.MySqlClient;
using PMS.DBUtility;
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;

namespace MySqlDAL.logs
{
	/// <summary>
	/// DAL:Log(Sql Handle)
	/// [Info] 日志记录(Sql Handle)
	/// [CreateDate] 2014-06-09
	/// </summary>
	public class LogsSqlHandle : ILogsSqlHandle
	{
		static LogsSqlHandle()
		{
			// GB2312, the data-operation log's encoding, is known on .NET only once the code-page provider is registered.
			Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
		}

		/// <summary>
		/// 获得登录信息
		/// </summary>
		/// <param name="uName"></param>
		/// <param name="tmBgn"></param>
		/// <param name="tmEnd"></param>
		/// <returns></returns>
		public DataTable GetLoginLog(string uName, DateTime tmBgn, DateTime tmEnd)
		{
			// Values are assigned by array index below, so inserting a parameter means renumbering
			// every assignment after it.
			MySqlParameter[] parameters = {
					new MySqlParameter("ruName", MySqlDbType.VarChar,10),
					new MySqlParameter("rtmBgn", MySqlDbType.DateTime),
					new MySqlParameter("rtmEnd", MySqlDbType.DateTime)};
			parameters[0].Value = uName;
			parameters[1].Value = tmBgn;
			parameters[2].Value = tmEnd;

			// The third argument is the table name looked up on the next line;
			// DataTableCollection's string indexer yields null when no table has that name, so a
			// mismatch returns null rather than throwing.
			DataSet ds = DbHelperMySQL.RunProcedure("LoginLog_GetList_Li", parameters, "ds");
			return ds.Tables["ds"];
		}

		/// <summary>
		/// 增加登入信息
		/// </summary>
		/// <param name="uCode"></param>
		/// <param name="theAction"></param>
		public void AddLoninLog(string uCode, string theAction)
		{
			int rid;

			MySqlParameter[] parameters = {
				new MySqlParameter("ruCode", MySqlDbType.VarChar,10),
				new MySqlParameter("rtheAction", MySqlDbType.VarChar,50),
					new MySqlParameter("rid",MySqlDbType.Int32)};
			parameters[0].Value = uCode;
			parameters[1].Value = theAction;
			// Marked Output, so no Value is assigned to it; the procedure writes it back.
			parameters[2].Direction = ParameterDirection.Output;

			DbHelperMySQL.RunProcedure("LoginLog_ADD_Li", out rid, parameters);
		}

		/// <summary>
		/// 增加磁条卡使用记录
		/// </summary>
		/// <param name="uCode">用户代码</param>
		/// <param name="carNo">卡号</param>
		/// <param name="style">大小耀刷进行区分</param>
		public void AddCdUsedLog(string uCode, string carNo, int style)
		{
			int rid;

			// Unlike the login insert, all three parameters here are inputs and none is marked
			// Output.
			MySqlParameter[] parameters = {
				new MySqlParameter("ruCode", MySqlDbType.VarChar,10),
				new MySqlParameter("rcarNo", MySqlDbType.VarChar,10),
				new MySqlParameter("rstyle", MySqlDbType.Int32)};
			parameters[0].Value = uCode;
			parameters[1].Value = carNo;
			parameters[2].Value = style;

			DbHelperMySQL.RunProcedure("CdUsedLog_ADD_Tao", out rid, parameters);
		}

		/// <summary>
		/// 获取小耀刷磁条卡使用记录
		/// </summary>
		/// <param name="uName"></param>
		/// <param name="tmBgn"></param>
		/// <param name="tmEnd"></param>
		/// <returns></returns>
		public DataTable GetCdUsedLog(string uName, DateTime tmBgn, DateTime tmEnd)
		{
			MySqlParameter[] parameters = {
					new MySqlParameter("ruName", MySqlDbType.VarChar,10),
					new MySqlParameter("rtmBgn", MySqlDbType.DateTime),
					new MySqlParameter("rtmEnd", MySqlDbType.DateTime)};
			parameters[0].Value = uName;
			parameters[1].Value = tmBgn;
			parameters[2].Value = tmEnd;

			DataSet ds = DbHelperMySQL.RunProcedure("CdUsedLog_GetList_Li", parameters, "ds");
			return ds.Tables["ds"];
		}

		/// <summary>
		/// 获取大耀刷磁条卡使用记录（中英文切换）
		/// </summary>
		/// <param name="uName">用户姓名</param>
		/// <param name="tmBgn">开始时间</param>
		/// <param name="tmEnd">结束时间</param>
		/// <param name="LanguageType">语言类型</param>
		/// <param name="dealTag">查询激活情况</param>
		/// <returns></returns>
		public DataTable GetCdUsedLog(string uName, DateTime tmBgn, DateTime tmEnd, string LanguageType, int dealTag)
		{
			MySqlParameter[] parameters = {
					new MySqlParameter("ruName", MySqlDbType.VarChar,10),
					new MySqlParameter("rtmBgn", MySqlDbType.DateTime),
					new MySqlParameter("rtmEnd", MySqlDbType.DateTime),
				new MySqlParameter("rdealTag", MySqlDbType.Int32)};
			parameters[0].Value = uName;
			parameters[1].Value = tmBgn;
			parameters[2].Value = tmEnd;
			parameters[3].Value = dealTag;

			DataSet ds;
			// Only the exact, case-sensitive string "en" selects the English procedure; "EN", null
			// or any other value falls to the Chinese one.
			if (LanguageType == "en")
			{
				ds = DbHelperMySQL.RunProcedure("CdUsedLog_GetList_Tao_EN", parameters, "ds");
			}
			else
			{
				ds = DbHelperMySQL.RunProcedure("CdUsedLog_GetList_Tao_CH", parameters, "ds");
			}
			return ds.Tables["ds"];
		}

		/// <summary>
		/// 获取大耀刷磁条卡使用记录（中台专用）
		/// </summary>
		/// <param name="uName">用户姓名</param>
		/// <param name="tmBgn">开始时间</param>
		/// <param name="tmEnd">结束时间</param>
		/// <param name="LanguageType">语言类型</param>
		/// <param name="dealTag">查询激活情况</param>
		/// <returns></returns>
		public DataTable GetCdUsedLog_ZT(string uName, DateTime tmBgn, DateTime tmEnd, string LanguageType, int dealTag)
		{
			// Builds the same four parameters as the overload above but calls a single procedure,
			// with no branch on LanguageType.
			MySqlParameter[] parameters = {
					new MySqlParameter("ruName", MySqlDbType.VarChar,10),
					new MySqlParameter("rtmBgn", MySqlDbType.DateTime),
					new MySqlParameter("rtmEnd", MySqlDbType.DateTime),
				new MySqlParameter("rdealTag", MySqlDbType.Int32)};
			parameters[0].Value = uName;
			parameters[1].Value = tmBgn;
			parameters[2].Value = tmEnd;
			parameters[3].Value = dealTag;
			DataSet ds = DbHelperMySQL.RunProcedure("CdUsedLog_GetList_ZT", parameters, "ds");
			return ds.Tables["ds"];
		}

		#region 数据操作日志

		/// <summary>
		/// 获得数据操作日志
		/// </summary>
		/// <param name="txtPath"></param>
		/// <returns></returns>
		public DataTable GetDataOpLog(string txtPath)
		{
			DataTable dtAll = new DataTable();

			// A missing file yields null, not an empty table, so callers must check for null
			// before reading rows.
			if (!File.Exists(txtPath))
			{
				dtAll = null;
			}
			else
			{
				dtAll.Columns.Add("uName");
				dtAll.Columns.Add("doTm");
				dtAll.Columns.Add("theAction");

				// Opened before the try so the finally can close it; the encoding must match the
				// one AddDataOpLog writes with.
				StreamReader sr = new StreamReader(txtPath, Encoding.GetEncoding("GB2312"));

				try
				{
					// 从文件读取行，直到文件的末尾   
					String line;
					ArrayList arrText = new ArrayList();
					// Each line is split on '/', each piece trimmed and the first three kept; for
					// "a / b / c" the row is uName "a", doTm "b", theAction "c". A line with fewer
					// than two slashes, including a blank line, makes the index read below throw
					// ArgumentOutOfRangeException; the finally still closes the reader and the
					// exception reaches the caller. Pieces past the third are dropped.
					while ((line = sr.ReadLine()) != null)
					{
						foreach (string s in line.Split('/'))
						{
							string sTemp = s.Trim();
							arrText.Add(sTemp);
						}
						String uName = arrText[0].ToString();
						String doTm = arrText[1].ToString();
						String theAction = arrText[2].ToString();
						// Resetting the list makes the next line's pieces start at index 0 again;
						// without it every later row would repeat the first line's fields.
						arrText.Clear();

						DataRow dr_temp = dtAll.NewRow();
						dr_temp["uName"] = uName;
						dr_temp["doTm"] = doTm;
						dr_temp["theAction"] = theAction;
						dtAll.Rows.Add(dr_temp);
					}
				}
				finally
				{
					sr.Close();
				}
			}
			return dtAll;
		}

		/// <summary>
		/// 增加数据操作日志
		/// </summary>
		public void AddDataOpLog(string uName, string doTm, string theAction, string txtPath)
		{
			try
			{
				//如果路径不存在，就创建该文件
				if (!File.Exists(txtPath))
				{
					// File.Create returns an open FileStream; disposing it at once releases the
					// handle so the StreamWriter below can open the same file.
					File.Create(txtPath).Dispose();
				}
				//实例化一个StreamWriter-->与指定的文件相关联
				StreamWriter sw = new StreamWriter(txtPath, true, Encoding.GetEncoding("GB2312"));
				try
				{
					//讲信息写入文件 
					sw.WriteLine(String.Format("{0}/{1}/{2}", uName, doTm, theAction));
				}
				finally
				{
					if (sw != null)
					{
						//关闭当前文件写入者           
						sw.Dispose();
						sw.Close();
					}
				}
			}
			catch { }
		}

		#endregion

		/// <summary>
		/// 查询错误内部序号扫描记录。
		/// </summary>
		/// <param name="tmBgn">开始时间</param>
		/// <param name="tmEnd">结束时间</param>
		/// <returns>DataTable</returns>
		public DataTable GetErrorInfo(DateTime tmBgn, DateTime tmEnd)
		{
			MySqlParameter[] parameters = {
					new MySqlParameter("rtmBgn", MySqlDbType.DateTime),
					new MySqlParameter("rtmEnd", MySqlDbType.DateTime)};
			parameters[0].Value = tmBgn;
			parameters[1].Value = tmEnd;

			DataSet ds = DbHelperMySQL.RunProcedure("ErrInfo_GetList_Li", parameters, "ds");
			return ds.Tables["ds"];
		}

		/// <summary>
		/// 查询错误内部序号扫描记录。（中英文切换功能）
		/// </summary>
		/// <param name="tmBgn">开始时间</param>
		/// <param name="tmEnd">结束时间</param>
		/// <param name="LanguageType">语言类型</param>
		/// <returns></returns>
		public DataTable GetErrorInfo(DateTime tmBgn, DateTime tmEnd, string LanguageType)
		{
			MySqlParameter[] parameters = {
					new MySqlParameter("rtmBgn", MySqlDbType.DateTime),
					new MySqlParameter("rtmEnd", MySqlDbType.DateTime)};
			parameters[0].Value = tmBgn;
			parameters[1].Value = tmEnd;
			DataSet ds;
			// Same language rule as the card-use query: only "en" reaches the English procedure.
			if (LanguageType == "en")
			{
				ds = DbHelperMySQL.RunProcedure("ErrInfo_GetList_Li_EN", parameters, "ds");
			}
			else
			{
				ds = DbHelperMySQL.RunProcedure("ErrInfo_GetList_Li_CH", parameters, "ds");
			}
			return ds.Tables["ds"];
		}

		/// <summary>
		/// 上下位机日志临时表
		/// </summary>
		/// <param name="tmBgn"></param>
		/// <param name="tmEnd"></param>
		/// <param name="language"></param>
		/// <returns></returns>
		public DataTable GetUpOrDownInfoTemp(DateTime tmBgn, DateTime tmEnd, string language)
		{
			MySqlParameter[] parameters = {
					new MySqlParameter("rtmBgn", MySqlDbType.DateTime),
					new MySqlParameter("rtmEnd", MySqlDbType.DateTime)};
			parameters[0].Value = tmBgn;
			parameters[1].Value = tmEnd;
			DataSet ds;

			// Here the non-English branch calls the procedure without a language suffix.
			if (language == "en")
			{
				ds = DbHelperMySQL.RunProcedure("UpOrDownInfoTemp_GetList_Li_EN", parameters, "ds");
			}
			else
			{
				ds = DbHelperMySQL.RunProcedure("UpOrDownInfoTemp_GetList_Li", parameters, "ds");
			}
			return ds.Tables["ds"];
		}

	}
}
