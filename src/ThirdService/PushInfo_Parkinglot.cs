/*
 * Reads one parking lot's details, including capacity, contact data, location, opening times and
 * entry/exit counts, from a MySQL stored procedure keyed by the parking lot ID. The result is
 * mapped into a PMS.Model.PushInfo.PushInfo_Parkinglot object. GetModel runs the procedure through
 * DbHelperMySQL.RunProcedure and copies only the first row of the first table, column by column.
 * It returns null when the procedure finds nothing or when anything fails, whether that is the
 * query itself or the parsing or casting of a single column.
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
	/// 数据访问类:
	/// </summary>
	public class PushInfo_Parkinglot:IPushInfo_Parkinglot
	{
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PMS.Model.PushInfo.PushInfo_Parkinglot GetModel(String ParkingLotId)
		{
			
							try{
								// A single VarChar(10) parameter carries the parking lot ID to the
								// procedure.
								MySqlParameter[] parameters = {
									new MySqlParameter("rParkinglotID",MySqlDbType.VarChar,10)			};
							parameters[0].Value = ParkingLotId;

					// The model is created before the query runs, but it is returned only when
					// Tables[0] has at least one row; otherwise null is returned and the empty
					// object is discarded.
					PMS.Model.PushInfo.PushInfo_Parkinglot model=new PMS.Model.PushInfo.PushInfo_Parkinglot();
					DataSet ds=DbHelperMySQL.RunProcedure("PushInfo_T_PAK_Parkinglot_Cloud_XN",parameters,"ds");
					if(ds.Tables[0].Rows.Count>0)
					{
						// Each nullable numeric or date column is guarded by an empty-string test,
						// because a database NULL converts to "" through ToString(), and a skipped
						// column leaves the property at its default. int.Parse, decimal.Parse and
						// DateTime.Parse use the current culture, so the same text can parse
						// differently under different regional settings.
						if(ds.Tables[0].Rows[0]["ID"].ToString()!="")
						{
							model.ID=int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
						}
						if(ds.Tables[0].Rows[0]["Status"].ToString()!="")
						{
							model.Status=int.Parse(ds.Tables[0].Rows[0]["Status"].ToString());
						}
						if(ds.Tables[0].Rows[0]["Grade"].ToString()!="")
						{
							model.Grade=int.Parse(ds.Tables[0].Rows[0]["Grade"].ToString());
						}
						if(ds.Tables[0].Rows[0]["CTime"].ToString()!="")
						{
							model.CTime=DateTime.Parse(ds.Tables[0].Rows[0]["CTime"].ToString());
						}
						if(ds.Tables[0].Rows[0]["MTime"].ToString()!="")
						{
							model.MTime=DateTime.Parse(ds.Tables[0].Rows[0]["MTime"].ToString());
						}
						if(ds.Tables[0].Rows[0]["TotalSpace"].ToString()!="")
						{
							model.TotalSpace=int.Parse(ds.Tables[0].Rows[0]["TotalSpace"].ToString());
						}
						if(ds.Tables[0].Rows[0]["SurplusSpace"].ToString()!="")
						{
							model.SurplusSpace=int.Parse(ds.Tables[0].Rows[0]["SurplusSpace"].ToString());
						}
						// String columns such as Account and the five Extend fields are copied as
						// text with no guard, so a NULL becomes an empty string.
						model.Account=ds.Tables[0].Rows[0]["Account"].ToString();
						if(ds.Tables[0].Rows[0]["Redpackets"].ToString()!="")
						{
							model.Redpackets=int.Parse(ds.Tables[0].Rows[0]["Redpackets"].ToString());
						}
						model.ParkinglotID=ds.Tables[0].Rows[0]["ParkinglotID"].ToString();
						model.Extend1=ds.Tables[0].Rows[0]["Extend1"].ToString();
						model.Extend2=ds.Tables[0].Rows[0]["Extend2"].ToString();
						model.Extend3=ds.Tables[0].Rows[0]["Extend3"].ToString();
						model.Extend4=ds.Tables[0].Rows[0]["Extend4"].ToString();
						model.Extend5=ds.Tables[0].Rows[0]["Extend5"].ToString();
						model.LocalServerIP=ds.Tables[0].Rows[0]["LocalServerIP"].ToString();
						model.LocalServerPort=ds.Tables[0].Rows[0]["LocalServerPort"].ToString();
						if(ds.Tables[0].Rows[0]["LastCommTime"].ToString()!="")
						{
							model.LastCommTime=DateTime.Parse(ds.Tables[0].Rows[0]["LastCommTime"].ToString());
						}
						if(ds.Tables[0].Rows[0]["HeartbeatInterval"].ToString()!="")
						{
							model.HeartbeatInterval=int.Parse(ds.Tables[0].Rows[0]["HeartbeatInterval"].ToString());
						}
						if(ds.Tables[0].Rows[0]["UpDownTime"].ToString()!="")
						{
							model.UpDownTime=DateTime.Parse(ds.Tables[0].Rows[0]["UpDownTime"].ToString());
						}
						if(ds.Tables[0].Rows[0]["DataStatus"].ToString()!="")
						{
							model.DataStatus=int.Parse(ds.Tables[0].Rows[0]["DataStatus"].ToString());
						}
						model.FeteDayID=ds.Tables[0].Rows[0]["FeteDayID"].ToString();
						model.ParkinglotName=ds.Tables[0].Rows[0]["ParkinglotName"].ToString();
						model.RestDayID=ds.Tables[0].Rows[0]["RestDayID"].ToString();
						if(ds.Tables[0].Rows[0]["Images"].ToString()!="")
						{
							// Images is cast straight to a byte array rather than parsed. Here the
							// empty-string guard only filters out NULL, because a byte array's
							// ToString() returns its type name. A column holding any other type
							// throws InvalidCastException, which lands in the catch.
							model.Images=(byte[])ds.Tables[0].Rows[0]["Images"];
						}
						if(ds.Tables[0].Rows[0]["District"].ToString()!="")
						{
							model.District=int.Parse(ds.Tables[0].Rows[0]["District"].ToString());
						}
						if(ds.Tables[0].Rows[0]["CityID"].ToString()!="")
						{
							model.CityID=int.Parse(ds.Tables[0].Rows[0]["CityID"].ToString());
						}
						if(ds.Tables[0].Rows[0]["ProvinceID"].ToString()!="")
						{
							model.ProvinceID=int.Parse(ds.Tables[0].Rows[0]["ProvinceID"].ToString());
						}
						model.Address=ds.Tables[0].Rows[0]["Address"].ToString();
						model.TEL=ds.Tables[0].Rows[0]["TEL"].ToString();
						model.Mobile=ds.Tables[0].Rows[0]["Mobile"].ToString();
						model.URL=ds.Tables[0].Rows[0]["URL"].ToString();
						if(ds.Tables[0].Rows[0]["Longitude"].ToString()!="")
						{
							model.Longitude=decimal.Parse(ds.Tables[0].Rows[0]["Longitude"].ToString());
						}
						if(ds.Tables[0].Rows[0]["Latitude"].ToString()!="")
						{
							model.Latitude=decimal.Parse(ds.Tables[0].Rows[0]["Latitude"].ToString());
						}
						model.DistrictName=ds.Tables[0].Rows[0]["DistrictName"].ToString();
						model.CityName=ds.Tables[0].Rows[0]["CityName"].ToString();
						model.ProvinceName=ds.Tables[0].Rows[0]["ProvinceName"].ToString();
						// StartTm and EndTm stay raw strings, unlike CTime or LastCommTime, so no
						// date parsing or validation is applied to them.
						model.StartTm=ds.Tables[0].Rows[0]["StartTm"].ToString();
						model.EndTm=ds.Tables[0].Rows[0]["EndTm"].ToString();
						if(ds.Tables[0].Rows[0]["InNum"].ToString()!="")
						{
							model.InNum=int.Parse(ds.Tables[0].Rows[0]["InNum"].ToString());
						}
						if(ds.Tables[0].Rows[0]["OutNum"].ToString()!="")
						{
							model.OutNum=int.Parse(ds.Tables[0].Rows[0]["OutNum"].ToString());
						}
						return model;
					}
					else
					{
						return null;
					}
            } 
			catch{
				 // Any failure, whether in the query or in mapping one column, discards the whole
				 // record and returns null, which looks the same as an unknown parking lot ID.
				 return null;
			}
		}
	}
}
