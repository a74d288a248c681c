/*
 * Reads and writes rows of the TempTradingInfo table, converting between a row and a
 * PMS.Model.PushInfo.PushInfo_TempTradingInfo model. Each data method builds its SQL text in a
 * StringBuilder, binds values through SqlParameter objects where it has them, and passes both to
 * the static DbHelperSQL helper, which runs the statement. The class keeps no state of its own, so
 * its methods can be called in any order on any instance. Exists, Update, Delete and GetModel all
 * find rows by TradingInfoID, Add writes a new row, and the two GetList overloads return a raw
 * DataSet filtered by caller-supplied SQL text. Add does not check for an existing TradingInfoID,
 * and where several rows share one, GetModel returns only the first row the query yields while
 * Update and Delete act on all of them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using MySql.Data.MySqlClient;
using PMS.DBUtility;
namespace MySqlDAL.ThirdService
{
    /// <summary>
    /// PushInfo_TempTradingInfo数据访问类
    /// </summary>
    public class PushInfo_TempTradingInfo
    {
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string TradingInfoID)
        {
            // Builds a count query over rows whose TradingInfoID equals the argument, so the
            // answer reflects every matching row, not just one.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select count(1) from TempTradingInfo");
            strSql.Append(" where ");
            strSql.Append(" TradingInfoID = @TradingInfoID  " );
            // The key is declared as NVarChar of 50 characters, the same declaration used for it
            // in Add, Update, Delete and GetModel.
            SqlParameter[] parameters = {
                    new SqlParameter("@TradingInfoID", SqlDbType.NVarChar,50)
            };
            parameters[0].Value = TradingInfoID;

            // DbHelperSQL.Exists receives the count query and its parameter and turns the result
            // into the bool returned here.
            return DbHelperSQL.Exists(strSql.ToString(),parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(PMS.Model.PushInfo.PushInfo_TempTradingInfo model)
        {
            // Inserts one row built from every model property except ID, which this statement does
            // not supply.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into TempTradingInfo(");
            // The column list and the values list below are matched by position, so a column added
            // or removed here must be added or removed at the same place in the values list.
            strSql.Append("RealPay,OddChange,PayAddress,PayMode,PayUser,PayState,DealTag,StatTag,Remark,DiscountID,TradingInfoID,Allpay,AddMsg1,AddMsg2,AddMsg3,IsChecked,DataStatus,UpDownInTime,UpDownPayTime,UpDownOutTime,IsBackUp,ParkID,BackUpTime,IsDoDelete,DoDeleteTime,AliPayNo,WeChatNo,ParkLockNum,InTm,PayTm,OutTm,LeaveTm,ShouldPay");
            strSql.Append(") values (");
            strSql.Append("@RealPay,@OddChange,@PayAddress,@PayMode,@PayUser,@PayState,@DealTag,@StatTag,@Remark,@DiscountID,@TradingInfoID,@Allpay,@AddMsg1,@AddMsg2,@AddMsg3,@IsChecked,@DataStatus,@UpDownInTime,@UpDownPayTime,@UpDownOutTime,@IsBackUp,@ParkID,@BackUpTime,@IsDoDelete,@DoDeleteTime,@AliPayNo,@WeChatNo,@ParkLockNum,@InTm,@PayTm,@OutTm,@LeaveTm,@ShouldPay");
            strSql.Append(") ");
            // SqlClient binds these by name, so their order only has to agree with the numeric
            // indexes used in the assignments that follow.
            SqlParameter[] parameters = {
                    new SqlParameter("@RealPay", SqlDbType.Decimal,9),
                    new SqlParameter("@OddChange", SqlDbType.Decimal,9),
                    new SqlParameter("@PayAddress", SqlDbType.NVarChar,50),
                    new SqlParameter("@PayMode", SqlDbType.NVarChar,50),
                    new SqlParameter("@PayUser", SqlDbType.NVarChar,50),
                    new SqlParameter("@PayState", SqlDbType.Int,4),
                    new SqlParameter("@DealTag", SqlDbType.Int,4),
                    new SqlParameter("@StatTag", SqlDbType.Int,4),
                    new SqlParameter("@Remark", SqlDbType.NVarChar,50),
                    new SqlParameter("@DiscountID", SqlDbType.NVarChar,50),
                    new SqlParameter("@TradingInfoID", SqlDbType.NVarChar,50),
                    new SqlParameter("@Allpay", SqlDbType.Decimal,9),
                    new SqlParameter("@AddMsg1", SqlDbType.NVarChar,50),
                    new SqlParameter("@AddMsg2", SqlDbType.NVarChar,50),
                    new SqlParameter("@AddMsg3", SqlDbType.NVarChar,50),
                    new SqlParameter("@IsChecked", SqlDbType.Int,4),
                    new SqlParameter("@DataStatus", SqlDbType.NVarChar,10),
                    new SqlParameter("@UpDownInTime", SqlDbType.DateTime),
                    new SqlParameter("@UpDownPayTime", SqlDbType.DateTime),
                    new SqlParameter("@UpDownOutTime", SqlDbType.DateTime),
                    new SqlParameter("@IsBackUp", SqlDbType.Int,4),
                    new SqlParameter("@ParkID", SqlDbType.NVarChar,50),
                    new SqlParameter("@BackUpTime", SqlDbType.Int,4),
                    new SqlParameter("@IsDoDelete", SqlDbType.Int,4),
                    new SqlParameter("@DoDeleteTime", SqlDbType.Int,4),
                    new SqlParameter("@AliPayNo", SqlDbType.NVarChar,50),
                    new SqlParameter("@WeChatNo", SqlDbType.NVarChar,50),
                    new SqlParameter("@ParkLockNum", SqlDbType.NVarChar,50),
                    new SqlParameter("@InTm", SqlDbType.DateTime),
                    new SqlParameter("@PayTm", SqlDbType.DateTime),
                    new SqlParameter("@OutTm", SqlDbType.DateTime),
                    new SqlParameter("@LeaveTm", SqlDbType.Int,4),
                    new SqlParameter("@ShouldPay", SqlDbType.Decimal,9)};
            // Each index refers to a position in the parameters array above; inserting a new
            // parameter in the middle shifts every later index by one.
            parameters[0].Value = model.RealPay;
            parameters[1].Value = model.OddChange;
            parameters[2].Value = model.PayAddress;
            parameters[3].Value = model.PayMode;
            parameters[4].Value = model.PayUser;
            parameters[5].Value = model.PayState;
            parameters[6].Value = model.DealTag;
            parameters[7].Value = model.StatTag;
            parameters[8].Value = model.Remark;
            parameters[9].Value = model.DiscountID;
            parameters[10].Value = model.TradingInfoID;
            parameters[11].Value = model.Allpay;
            parameters[12].Value = model.AddMsg1;
            parameters[13].Value = model.AddMsg2;
            parameters[14].Value = model.AddMsg3;
            parameters[15].Value = model.IsChecked;
            parameters[16].Value = model.DataStatus;
            parameters[17].Value = model.UpDownInTime;
            parameters[18].Value = model.UpDownPayTime;
            parameters[19].Value = model.UpDownOutTime;
            parameters[20].Value = model.IsBackUp;
            parameters[21].Value = model.ParkID;
            parameters[22].Value = model.BackUpTime;
            parameters[23].Value = model.IsDoDelete;
            parameters[24].Value = model.DoDeleteTime;
            parameters[25].Value = model.AliPayNo;
            parameters[26].Value = model.WeChatNo;
            parameters[27].Value = model.ParkLockNum;
            parameters[28].Value = model.InTm;
            parameters[29].Value = model.PayTm;
            parameters[30].Value = model.OutTm;
            parameters[31].Value = model.LeaveTm;
            parameters[32].Value = model.ShouldPay;
            // The affected-row count returned by ExecuteSql is discarded, so Add gives the caller
            // no success flag; any exception from the helper reaches the caller unchanged.
            DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PMS.Model.PushInfo.PushInfo_TempTradingInfo model)
        {
            // Overwrites every column of the matched rows with the model's values, so a property
            // left unset on the model overwrites the stored value with whatever the model holds.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("update TempTradingInfo set ");
            strSql.Append(" RealPay = @RealPay , ");
            strSql.Append(" OddChange = @OddChange , ");
            strSql.Append(" PayAddress = @PayAddress , ");
            strSql.Append(" PayMode = @PayMode , ");
            strSql.Append(" PayUser = @PayUser , ");
            strSql.Append(" PayState = @PayState , ");
            strSql.Append(" DealTag = @DealTag , ");
            strSql.Append(" StatTag = @StatTag , ");
            strSql.Append(" Remark = @Remark , ");
            strSql.Append(" DiscountID = @DiscountID , ");
            // TradingInfoID is set from the same parameter that the where clause matches on, so
            // the key of an updated row stays the same.
            strSql.Append(" TradingInfoID = @TradingInfoID , ");
            strSql.Append(" Allpay = @Allpay , ");
            strSql.Append(" AddMsg1 = @AddMsg1 , ");
            strSql.Append(" AddMsg2 = @AddMsg2 , ");
            strSql.Append(" AddMsg3 = @AddMsg3 , ");
            strSql.Append(" IsChecked = @IsChecked , ");
            strSql.Append(" DataStatus = @DataStatus , ");
            strSql.Append(" UpDownInTime = @UpDownInTime , ");
            strSql.Append(" UpDownPayTime = @UpDownPayTime , ");
            strSql.Append(" UpDownOutTime = @UpDownOutTime , ");
            strSql.Append(" IsBackUp = @IsBackUp , ");
            strSql.Append(" ParkID = @ParkID , ");
            strSql.Append(" BackUpTime = @BackUpTime , ");
            strSql.Append(" IsDoDelete = @IsDoDelete , ");
            strSql.Append(" DoDeleteTime = @DoDeleteTime , ");
            strSql.Append(" AliPayNo = @AliPayNo , ");
            strSql.Append(" WeChatNo = @WeChatNo , ");
            strSql.Append(" ParkLockNum = @ParkLockNum , ");
            strSql.Append(" InTm = @InTm , ");
            strSql.Append(" PayTm = @PayTm , ");
            strSql.Append(" OutTm = @OutTm , ");
            strSql.Append(" LeaveTm = @LeaveTm , ");
            strSql.Append(" ShouldPay = @ShouldPay  ");
            // The row is located by TradingInfoID, not by ID, so the model must carry the key of
            // the row it is meant to replace.
            strSql.Append(" where TradingInfoID=@TradingInfoID  ");

            // The first entry is @ID, so every later index here is one higher than in Add; for
            // example RealPay is parameters[1] here but parameters[0] in Add.
            SqlParameter[] parameters = {
                    new SqlParameter("@ID", SqlDbType.Int,4),
                    new SqlParameter("@RealPay", SqlDbType.Decimal,9),
                    new SqlParameter("@OddChange", SqlDbType.Decimal,9),
                    new SqlParameter("@PayAddress", SqlDbType.NVarChar,50),
                    new SqlParameter("@PayMode", SqlDbType.NVarChar,50),
                    new SqlParameter("@PayUser", SqlDbType.NVarChar,50),
                    new SqlParameter("@PayState", SqlDbType.Int,4),
                    new SqlParameter("@DealTag", SqlDbType.Int,4),
                    new SqlParameter("@StatTag", SqlDbType.Int,4),
                    new SqlParameter("@Remark", SqlDbType.NVarChar,50),
                    new SqlParameter("@DiscountID", SqlDbType.NVarChar,50),
                    new SqlParameter("@TradingInfoID", SqlDbType.NVarChar,50),
                    new SqlParameter("@Allpay", SqlDbType.Decimal,9),
                    new SqlParameter("@AddMsg1", SqlDbType.NVarChar,50),
                    new SqlParameter("@AddMsg2", SqlDbType.NVarChar,50),
                    new SqlParameter("@AddMsg3", SqlDbType.NVarChar,50),
                    new SqlParameter("@IsChecked", SqlDbType.Int,4),
                    new SqlParameter("@DataStatus", SqlDbType.NVarChar,10),
                    new SqlParameter("@UpDownInTime", SqlDbType.DateTime),
                    new SqlParameter("@UpDownPayTime", SqlDbType.DateTime),
                    new SqlParameter("@UpDownOutTime", SqlDbType.DateTime),
                    new SqlParameter("@IsBackUp", SqlDbType.Int,4),
                    new SqlParameter("@ParkID", SqlDbType.NVarChar,50),
                    new SqlParameter("@BackUpTime", SqlDbType.Int,4),
                    new SqlParameter("@IsDoDelete", SqlDbType.Int,4),
                    new SqlParameter("@DoDeleteTime", SqlDbType.Int,4),
                    new SqlParameter("@AliPayNo", SqlDbType.NVarChar,50),
                    new SqlParameter("@WeChatNo", SqlDbType.NVarChar,50),
                    new SqlParameter("@ParkLockNum", SqlDbType.NVarChar,50),
                    new SqlParameter("@InTm", SqlDbType.DateTime),
                    new SqlParameter("@PayTm", SqlDbType.DateTime),
                    new SqlParameter("@OutTm", SqlDbType.DateTime),
                    new SqlParameter("@LeaveTm", SqlDbType.Int,4),
                    new SqlParameter("@ShouldPay", SqlDbType.Decimal,9)};
            parameters[0].Value = model.ID;
            parameters[1].Value = model.RealPay;
            parameters[2].Value = model.OddChange;
            parameters[3].Value = model.PayAddress;
            parameters[4].Value = model.PayMode;
            parameters[5].Value = model.PayUser;
            parameters[6].Value = model.PayState;
            parameters[7].Value = model.DealTag;
            parameters[8].Value = model.StatTag;
            parameters[9].Value = model.Remark;
            parameters[10].Value = model.DiscountID;
            parameters[11].Value = model.TradingInfoID;
            parameters[12].Value = model.Allpay;
            parameters[13].Value = model.AddMsg1;
            parameters[14].Value = model.AddMsg2;
            parameters[15].Value = model.AddMsg3;
            parameters[16].Value = model.IsChecked;
            parameters[17].Value = model.DataStatus;
            parameters[18].Value = model.UpDownInTime;
            parameters[19].Value = model.UpDownPayTime;
            parameters[20].Value = model.UpDownOutTime;
            parameters[21].Value = model.IsBackUp;
            parameters[22].Value = model.ParkID;
            parameters[23].Value = model.BackUpTime;
            parameters[24].Value = model.IsDoDelete;
            parameters[25].Value = model.DoDeleteTime;
            parameters[26].Value = model.AliPayNo;
            parameters[27].Value = model.WeChatNo;
            parameters[28].Value = model.ParkLockNum;
            parameters[29].Value = model.InTm;
            parameters[30].Value = model.PayTm;
            parameters[31].Value = model.OutTm;
            parameters[32].Value = model.LeaveTm;
            parameters[33].Value = model.ShouldPay;
            // ExecuteSql returns the number of rows the update changed.
            int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
            // At least one changed row gives true; a TradingInfoID that matches no row gives zero
            // rows and so false.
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
        /// 删除一条数据
        /// </summary>
        public bool Delete(string TradingInfoID)
        {
            // Removes every row with the given TradingInfoID.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from TempTradingInfo ");
            strSql.Append(" where TradingInfoID=@TradingInfoID " );
            SqlParameter[] parameters = {
                    new SqlParameter("@TradingInfoID", SqlDbType.NVarChar,50)
            };
            parameters[0].Value = TradingInfoID;

            // Rows holds the number of rows removed, which can exceed one if several rows share
            // the key; any positive count still yields true.
            int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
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
        public PMS.Model.PushInfo.PushInfo_TempTradingInfo GetModel(string TradingInfoID)
        {
            // Loads one row by TradingInfoID and copies its columns into a new model, converting
            // each column back to the property's type.
            StringBuilder strSql=new StringBuilder();
            // ID is selected as well, so the returned model carries the table's own ID alongside
            // TradingInfoID.
            strSql.Append("select ID, RealPay, OddChange, PayAddress, PayMode, PayUser, PayState, DealTag, StatTag, Remark, DiscountID, TradingInfoID, Allpay, AddMsg1, AddMsg2, AddMsg3, IsChecked, DataStatus, UpDownInTime, UpDownPayTime, UpDownOutTime, IsBackUp, ParkID, BackUpTime, IsDoDelete, DoDeleteTime, AliPayNo, WeChatNo, ParkLockNum, InTm, PayTm, OutTm, LeaveTm, ShouldPay  ");
            strSql.Append("  from TempTradingInfo ");
            strSql.Append(" where TradingInfoID=@TradingInfoID " );
            SqlParameter[] parameters = {
                    new SqlParameter("@TradingInfoID", SqlDbType.NVarChar,50)
            };
            parameters[0].Value = TradingInfoID;

            // The model is created before the query runs but is only returned when a row is found.
            PMS.Model.PushInfo.PushInfo_TempTradingInfo model=new PMS.Model.PushInfo.PushInfo_TempTradingInfo();
            // Tables[0] below is the first result table of the DataSet the helper returns for this
            // query.
            DataSet ds=DbHelperSQL.Query(strSql.ToString(),parameters);

            // When no row matches, the method returns null instead of an empty model, so callers
            // must check for null before using the result.
            if(ds.Tables[0].Rows.Count>0)
            {
                // A NULL column comes back as DBNull, whose ToString is an empty string; the guard
                // skips parsing then, so a NULL ID leaves the property at the value the new model
                // already holds.
                if(ds.Tables[0].Rows[0]["ID"].ToString()!="")
                {
                    model.ID=int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
                }
                if(ds.Tables[0].Rows[0]["RealPay"].ToString()!="")
                {
                    // decimal.Parse reads the text that ToString produced, both using the current
                    // culture, so the round trip keeps the value; a NULL RealPay is skipped by the
                    // guard above.
                    model.RealPay=decimal.Parse(ds.Tables[0].Rows[0]["RealPay"].ToString());
                }
                if(ds.Tables[0].Rows[0]["OddChange"].ToString()!="")
                {
                    model.OddChange=decimal.Parse(ds.Tables[0].Rows[0]["OddChange"].ToString());
                }
                // Text columns are copied without a guard, so a NULL PayAddress becomes an empty
                // string on the model rather than null.
                model.PayAddress=ds.Tables[0].Rows[0]["PayAddress"].ToString();
                model.PayMode=ds.Tables[0].Rows[0]["PayMode"].ToString();
                model.PayUser=ds.Tables[0].Rows[0]["PayUser"].ToString();
                if(ds.Tables[0].Rows[0]["PayState"].ToString()!="")
                {
                    model.PayState=int.Parse(ds.Tables[0].Rows[0]["PayState"].ToString());
                }
                if(ds.Tables[0].Rows[0]["DealTag"].ToString()!="")
                {
                    model.DealTag=int.Parse(ds.Tables[0].Rows[0]["DealTag"].ToString());
                }
                if(ds.Tables[0].Rows[0]["StatTag"].ToString()!="")
                {
                    model.StatTag=int.Parse(ds.Tables[0].Rows[0]["StatTag"].ToString());
                }
                model.Remark=ds.Tables[0].Rows[0]["Remark"].ToString();
                model.DiscountID=ds.Tables[0].Rows[0]["DiscountID"].ToString();
                // TradingInfoID is read back from the row, so the model's key matches the stored
                // value, which was found by equality with the argument.
                model.TradingInfoID=ds.Tables[0].Rows[0]["TradingInfoID"].ToString();
                if(ds.Tables[0].Rows[0]["Allpay"].ToString()!="")
                {
                    model.Allpay=decimal.Parse(ds.Tables[0].Rows[0]["Allpay"].ToString());
                }
                model.AddMsg1=ds.Tables[0].Rows[0]["AddMsg1"].ToString();
                model.AddMsg2=ds.Tables[0].Rows[0]["AddMsg2"].ToString();
                model.AddMsg3=ds.Tables[0].Rows[0]["AddMsg3"].ToString();
                if(ds.Tables[0].Rows[0]["IsChecked"].ToString()!="")
                {
                    model.IsChecked=int.Parse(ds.Tables[0].Rows[0]["IsChecked"].ToString());
                }
                model.DataStatus=ds.Tables[0].Rows[0]["DataStatus"].ToString();
                if(ds.Tables[0].Rows[0]["UpDownInTime"].ToString()!="")
                {
                    // Date columns are turned into text by ToString and then parsed back with
                    // DateTime.Parse, both under the current culture; a NULL date is skipped and
                    // keeps the model's existing value.
                    model.UpDownInTime=DateTime.Parse(ds.Tables[0].Rows[0]["UpDownInTime"].ToString());
                }
                if(ds.Tables[0].Rows[0]["UpDownPayTime"].ToString()!="")
                {
                    model.UpDownPayTime=DateTime.Parse(ds.Tables[0].Rows[0]["UpDownPayTime"].ToString());
                }
                if(ds.Tables[0].Rows[0]["UpDownOutTime"].ToString()!="")
                {
                    model.UpDownOutTime=DateTime.Parse(ds.Tables[0].Rows[0]["UpDownOutTime"].ToString());
                }
                if(ds.Tables[0].Rows[0]["IsBackUp"].ToString()!="")
                {
                    model.IsBackUp=int.Parse(ds.Tables[0].Rows[0]["IsBackUp"].ToString());
                }
                model.ParkID=ds.Tables[0].Rows[0]["ParkID"].ToString();
                if(ds.Tables[0].Rows[0]["BackUpTime"].ToString()!="")
                {
                    // BackUpTime is parsed as an int, matching the Int parameter that Add and
                    // Update bind for it.
                    model.BackUpTime=int.Parse(ds.Tables[0].Rows[0]["BackUpTime"].ToString());
                }
                if(ds.Tables[0].Rows[0]["IsDoDelete"].ToString()!="")
                {
                    model.IsDoDelete=int.Parse(ds.Tables[0].Rows[0]["IsDoDelete"].ToString());
                }
                if(ds.Tables[0].Rows[0]["DoDeleteTime"].ToString()!="")
                {
                    // DoDeleteTime is also an int here, as in the parameters used by Add and
                    // Update.
                    model.DoDeleteTime=int.Parse(ds.Tables[0].Rows[0]["DoDeleteTime"].ToString());
                }
                model.AliPayNo=ds.Tables[0].Rows[0]["AliPayNo"].ToString();
                model.WeChatNo=ds.Tables[0].Rows[0]["WeChatNo"].ToString();
                model.ParkLockNum=ds.Tables[0].Rows[0]["ParkLockNum"].ToString();
                if(ds.Tables[0].Rows[0]["InTm"].ToString()!="")
                {
                    model.InTm=DateTime.Parse(ds.Tables[0].Rows[0]["InTm"].ToString());
                }
                if(ds.Tables[0].Rows[0]["PayTm"].ToString()!="")
                {
                    model.PayTm=DateTime.Parse(ds.Tables[0].Rows[0]["PayTm"].ToString());
                }
                if(ds.Tables[0].Rows[0]["OutTm"].ToString()!="")
                {
                    model.OutTm=DateTime.Parse(ds.Tables[0].Rows[0]["OutTm"].ToString());
                }
                if(ds.Tables[0].Rows[0]["LeaveTm"].ToString()!="")
                {
                    // LeaveTm is read as an int, matching its Int parameter in Add and Update,
                    // unlike InTm, PayTm and OutTm, which are dates.
                    model.LeaveTm=int.Parse(ds.Tables[0].Rows[0]["LeaveTm"].ToString());
                }
                if(ds.Tables[0].Rows[0]["ShouldPay"].ToString()!="")
                {
                    model.ShouldPay=decimal.Parse(ds.Tables[0].Rows[0]["ShouldPay"].ToString());
                }

                // Only the first row of the result is mapped; any further rows with the same
                // TradingInfoID are ignored.
                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            // Returns every column of the rows that satisfy a caller-written condition.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM TempTradingInfo ");
            // An empty or whitespace-only condition adds no where clause and so selects the whole
            // table; a null strWhere throws when Trim is called.
            if(strWhere.Trim()!="")
            {
                // strWhere is inserted verbatim after the keyword, so it must be a complete SQL
                // condition without its own where; for example "ParkID='A1'" gives select * FROM
                // TempTradingInfo where ParkID='A1'.
                strSql.Append(" where "+strWhere);
            }
            // This overload of Query is passed the SQL text alone, with no parameters, because
            // every value is already written into strWhere.
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public DataSet GetList(int Top,string strWhere,string filedOrder)
        {
            // Returns at most Top rows that satisfy the condition, sorted by the caller's order
            // expression.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select ");
            strSql.Append(" * ");
            strSql.Append(" FROM TempTradingInfo ");
            // The condition is handled as in the other GetList overload: blank text selects every
            // row, and null throws when Trim is called.
            if(strWhere.Trim()!="")
            {
                strSql.Append(" where "+strWhere);
            }
            // The order by clause is appended every time, so filedOrder must be a non-empty sort
            // expression; it is also inserted verbatim, so it may carry its own direction, for
            // example "InTm desc".
            strSql.Append(" order by " + filedOrder);
            // A Top of zero or less adds no row limit, so the query returns every matching row.
            if(Top>0)
            {
                // With Top 10, an empty strWhere and filedOrder "InTm desc", the text becomes
                // select * FROM TempTradingInfo order by InTm desc limit 10.
                strSql.Append(" limit "+Top.ToString());
            }
            // Like the other overload, this one passes the finished SQL text to Query with no
            // parameters.
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public PushInfo_TempTradingInfo()
        {
        }
    }
}
