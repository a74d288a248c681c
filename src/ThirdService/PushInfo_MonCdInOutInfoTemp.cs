/*
 * Looks up one entry/exit record by serial number and park ID through a MySQL stored procedure,
 * then copies the first returned row into a PMS.Model.PushInfo.PushInfo_MonCdInOutInfoTemp object.
 * GetModel builds the two parameters, runs the procedure through DbHelperMySQL.RunProcedure, and
 * maps each column by name onto a model property. Callers get null both when no row comes back and
 * when any step throws, so those two outcomes cannot be told apart.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using IDAL.ThirdService;
using PMS.DBUtility;//Please add references
namespace MySqlDAL.ThirdService
{
	/// <summary>
	/// 表数据访问类
	/// </summary>
	public class PushInfo_MonCdInOutInfoTemp:IPushInfo_MonCdInOutInfoTemp
	{
		
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PMS.Model.PushInfo.PushInfo_MonCdInOutInfoTemp GetModel(String SerialNum,String parkID)
		{
			
							try{
								// The serial number and park ID are passed as VarChar(50) values,
								// and their names are sent to the procedure exactly as written
								// here.
								MySqlParameter[] parameters = {
									new MySqlParameter("rSerialNum",MySqlDbType.VarChar,50),
                            new MySqlParameter("rParkID",MySqlDbType.VarChar,50)};
                            parameters[0].Value = SerialNum;
                            parameters[1].Value = parkID;

					PMS.Model.PushInfo.PushInfo_MonCdInOutInfoTemp model=new PMS.Model.PushInfo.PushInfo_MonCdInOutInfoTemp();
					DataSet ds=DbHelperMySQL.RunProcedure("PushInfo_MonCdInOutInfoTemp_Cloud_XN",parameters,"ds");
					// Only Tables[0] is examined, and within it only Rows[0], so if the procedure
					// returns several rows for the same serial number and park, the extra rows are
					// ignored.
					if(ds.Tables[0].Rows.Count>0)
					{
						// A database NULL turns into an empty string through ToString(), so this
						// test leaves id at the model's default instead of parsing it; every
						// numeric and date column below uses the same guard. A value that is
						// present but not parseable, such as "abc" for id, throws and ends in the
						// catch.
						if(ds.Tables[0].Rows[0]["id"].ToString()!="")
						{
							model.id=int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
						}
						if(ds.Tables[0].Rows[0]["outTm"].ToString()!="")
						{
							model.outTm=DateTime.Parse(ds.Tables[0].Rows[0]["outTm"].ToString());
						}
						// Text columns are copied with no guard, so a NULL arrives as an empty
						// string rather than null.
						model.outPic=ds.Tables[0].Rows[0]["outPic"].ToString();
						model.outCarNo=ds.Tables[0].Rows[0]["outCarNo"].ToString();
						model.outDevAdr=ds.Tables[0].Rows[0]["outDevAdr"].ToString();
						model.outUserCode=ds.Tables[0].Rows[0]["outUserCode"].ToString();
						if(ds.Tables[0].Rows[0]["leaveTm"].ToString()!="")
						{
							model.leaveTm=int.Parse(ds.Tables[0].Rows[0]["leaveTm"].ToString());
						}
						if(ds.Tables[0].Rows[0]["dealTag"].ToString()!="")
						{
							model.dealTag=int.Parse(ds.Tables[0].Rows[0]["dealTag"].ToString());
						}
						if(ds.Tables[0].Rows[0]["statTag"].ToString()!="")
						{
							model.statTag=int.Parse(ds.Tables[0].Rows[0]["statTag"].ToString());
						}
						if(ds.Tables[0].Rows[0]["shouldPay"].ToString()!="")
						{
							model.shouldPay=decimal.Parse(ds.Tables[0].Rows[0]["shouldPay"].ToString());
						}
						if(ds.Tables[0].Rows[0]["realPay"].ToString()!="")
						{
							model.realPay=decimal.Parse(ds.Tables[0].Rows[0]["realPay"].ToString());
						}
						model.cdId=ds.Tables[0].Rows[0]["cdId"].ToString();
						model.remarks=ds.Tables[0].Rows[0]["remarks"].ToString();
						model.RoomNo=ds.Tables[0].Rows[0]["RoomNo"].ToString();
						if(ds.Tables[0].Rows[0]["isInUpload"].ToString()!="")
						{
							model.isInUpload=int.Parse(ds.Tables[0].Rows[0]["isInUpload"].ToString());
						}
						if(ds.Tables[0].Rows[0]["InUploadTm"].ToString()!="")
						{
							model.InUploadTm=DateTime.Parse(ds.Tables[0].Rows[0]["InUploadTm"].ToString());
						}
						if(ds.Tables[0].Rows[0]["isOutUpload"].ToString()!="")
						{
							model.isOutUpload=int.Parse(ds.Tables[0].Rows[0]["isOutUpload"].ToString());
						}
						if(ds.Tables[0].Rows[0]["OutUploadTm"].ToString()!="")
						{
							model.OutUploadTm=DateTime.Parse(ds.Tables[0].Rows[0]["OutUploadTm"].ToString());
						}
						model.serialNum=ds.Tables[0].Rows[0]["serialNum"].ToString();
						model.ParkID=ds.Tables[0].Rows[0]["ParkID"].ToString();
						if(ds.Tables[0].Rows[0]["inTm"].ToString()!="")
						{
							model.inTm=DateTime.Parse(ds.Tables[0].Rows[0]["inTm"].ToString());
						}
						model.inPic=ds.Tables[0].Rows[0]["inPic"].ToString();
						model.inCarNo=ds.Tables[0].Rows[0]["inCarNo"].ToString();
						model.inDevAdr=ds.Tables[0].Rows[0]["inDevAdr"].ToString();
						model.inUserCode=ds.Tables[0].Rows[0]["inUserCode"].ToString();
						if(ds.Tables[0].Rows[0]["RemainSpace"].ToString()!="")
						{
							model.RemainSpace=int.Parse(ds.Tables[0].Rows[0]["RemainSpace"].ToString());
						}
						return model;
					}
					else
					{
						return null;
					}
            } 
			catch{
				 // Any exception, whether from the connection or from a parse error in a single
				 // column, is swallowed and reported as null, the same result as finding no row.
				 return null;
			}
		}
	}
}
