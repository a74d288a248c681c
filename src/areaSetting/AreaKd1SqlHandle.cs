/*
 * Reads and writes parking-area records (rate ids, car limits, time windows, display and fee
 * settings), their parking-space counts and an area's link to a slip template, mostly through
 * MySQL stored procedures called via DbHelperMySQL. GetId and GetModelAreaID instead build SQL
 * text, passing values through EscapeSqlValue first. Write methods share one convention: the
 * procedure returns a DataSet whose first cell is a status string, "0" meaning success, and
 * inserts return the new id through an output parameter named rid. Read methods turn the first row
 * into a model, using ToString() so that DBNull becomes "" and can be skipped.
 * AreaKd_ADD_Cloud_Tao is the only method that calls another one here: it calls AreaBySlipFormat
 * after a successful insert.
 */
using Common;
using IDAL.areaSetting;
using MySql.Data.MySqlClient;
using PMS.DBUtility;
using PMS.Model.areaSetting;
using System;
using System.Data;
using System.Linq;

namespace MySqlDAL.areaSetting
{
    /// <summary>
    /// Has no fields, so every call builds its own parameter array and no state is carried from one
    /// call to the next.
    /// </summary>
    public class AreaKd1SqlHandle : IAreaKd1SqlHandle
    {
        /// <summary>
        /// 区域名字是否存在
        /// </summary>
        /// <param name="name">区域名字</param>
        public bool Exists(string name)
        {
            int result = 0;
            // The ref result is handed to the helper, but the answer depends only on the helper's
            // return value.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rname", MySqlDbType.VarChar,253),
                    };
            parameters[0].Value = name;
            int o = DbHelperMySQL.RunProcedureC("AreaKd1_Exists_Li", ref result, parameters);
            // Only a return of exactly 1 gives true; 0, negative values and values above 1 all
            // give false.
            if (o == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 增加一条区域信息
        /// </summary>
        public int Add(AreaKd1 model)
        {
            // The array order fixes the indexes used below, so adding a parameter means updating
            // the index of every assignment after it.
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,3),
					new MySqlParameter("rname", MySqlDbType.VarChar,10),
					new MySqlParameter("rnml_rateId", MySqlDbType.VarChar,10),
					new MySqlParameter("rfeteDay_rateId", MySqlDbType.VarChar,10),
					new MySqlParameter("rrestDay_rateId", MySqlDbType.VarChar,10),      
					new MySqlParameter("rMaxTempCarNum", MySqlDbType.Int32,3),
					new MySqlParameter("rStartTm", MySqlDbType.DateTime),
					new MySqlParameter("rEndTm", MySqlDbType.DateTime)};
            // rid is filled in by the procedure with the new row's id and is read back only when
            // the status cell is "0".
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.name;
            parameters[2].Value = model.nml_rateId;
            parameters[3].Value = model.feteDay_rateId;
            parameters[4].Value = model.restDay_rateId;
            parameters[5].Value = model.MaxTempCarNum;
            parameters[6].Value = model.StartTm;
            parameters[7].Value = model.EndTm;
            DataSet ds;
            int result;
            ds = DbHelperMySQL.RunProcedureSW("AreaKd1_ADD_Li", out result, parameters);
            // A null DataSet is reported as 1, the same value a failed insert returns.
            if (ds == null)
            {
                return 1;
            }
            // The first row of the first table is assumed to exist; an empty result throws here,
            // and this method does not catch it. For example, status "0" with rid set to 42
            // returns 42, while status "1" returns 1.
            if (ds.Tables[0].Rows[0][0].ToString() == "0")
            {
                result = (int)parameters[0].Value;
            }
            else
            {
                result = 1;
            }
            return result;
        }

        /// <summary>
        /// 云区域添加   
        /// </summary>
        public int AreaKd_ADD_Cloud_Tao(AreaKd1 model, AreaKd2 model2)
        {
          
            // Inserts one area from two models: model supplies the area fields and model2 supplies
            // the rname2…rleaveTm values. On success it may also link a slip template.
            int result;
            //定义参数

            MySqlParameter[] parameters = {
                    new MySqlParameter("rid", MySqlDbType.Int32,3),
                    new MySqlParameter("rParkingAreaID", MySqlDbType.VarChar,30),
					new MySqlParameter("rname", MySqlDbType.VarChar,30),
                    new MySqlParameter("rnml_rateId", MySqlDbType.VarChar,30),
                    new MySqlParameter("rfeteDay_rateId", MySqlDbType.VarChar,10),
                    new MySqlParameter("rrestDay_rateId", MySqlDbType.VarChar,10),
					new MySqlParameter("rMaxTempCarNum", MySqlDbType.Int32,3),
                    new MySqlParameter("rStartTm", MySqlDbType.DateTime),
					new MySqlParameter("rEndTm", MySqlDbType.DateTime),
                    //2021-9-8
                    new MySqlParameter("rname2", MySqlDbType.VarChar,10),
                    new MySqlParameter("rmaxCarNum", MySqlDbType.Int32,3),
                    new MySqlParameter("risIn", MySqlDbType.Int32,3),
                    new MySqlParameter("rfreeTm", MySqlDbType.Int32,3),
                    new MySqlParameter("risvalid", MySqlDbType.Int32,3),
                    new MySqlParameter("rleaveTm", MySqlDbType.Int32,3),
                    //2021-11-8
                    new MySqlParameter("rStatus", MySqlDbType.Int32,3),       //区域状态---1启用
                    new MySqlParameter("rWarnTime", MySqlDbType.Int32,3),       //报警时间   单位秒
                    new MySqlParameter("rIsFulll", MySqlDbType.Int32,3),       //是否启用区域满---1启用
                    new MySqlParameter("rIsShowLEDSpaces", MySqlDbType.Int32,3),//临近车位GD显示车位数  1启用
                    new MySqlParameter("rTimeOutPayType", MySqlDbType.Int32,3),//超时收费方式 不收费=0,免费=1,放行前收费=2
                    new MySqlParameter("rFreeCarRule", MySqlDbType.VarChar,30),//免费车识别规则
                    new MySqlParameter("rUsableSpace",MySqlDbType.Int32,3),//没用字段
                    new MySqlParameter("rmaxCarNumLED", MySqlDbType.Int32,3),       //临近GD车位数快满
					new MySqlParameter("rminCarNumLED", MySqlDbType.Int32,3) ,       //临近GD车位数少
                    //2021-12-12
                    new MySqlParameter("rParkID", MySqlDbType.VarChar,20)
            };
            // Each assignment uses index and then increments it, so assignment order must match
            // the array order exactly. Index 0 gets the output direction, 1 gets ParkingAreaID,
            // and so on up to 24 for ParkID, leaving index at 25. Inserting a parameter in the
            // array without a matching assignment at the same spot shifts every later value onto
            // the wrong parameter.
            int index = 0;
            parameters[index++].Direction = ParameterDirection.Output;
            parameters[index++].Value = model.ParkingAreaID;
            parameters[index++].Value = model.name;
            parameters[index++].Value = model.nml_rateId;
            parameters[index++].Value = model.feteDay_rateId;
            parameters[index++].Value = model.restDay_rateId;
            parameters[index++].Value = model.MaxTempCarNum;
            parameters[index++].Value = model.StartTm;
            parameters[index++].Value = model.EndTm;                                    //时间
            parameters[index++].Value = model2.name;
            parameters[index++].Value = model2.maxCarNum;
            parameters[index++].Value = model2.isIn;
            parameters[index++].Value = model2.freeTm;
            parameters[index++].Value = model2.is_valid;
            parameters[index++].Value = model2.leaveTm;
            //2021-11-8
            parameters[index++].Value = model.Status;
            parameters[index++].Value =  model.WarnTime;
            parameters[index++].Value = model.IsFulll;
            parameters[index++].Value = model.IsShowLEDSpaces;
            parameters[index++].Value = model.TimeOutPayType;
            parameters[index++].Value = model.FreeCarRule;
            parameters[index++].Value = model.UsableSpace;
            parameters[index++].Value = model.maxCarNumLED;
            parameters[index++].Value = model.minCarNumLED;
            //2021-12-12
            parameters[index++].Value = model.ParkID;

            //执行存储过程
            DataSet ds = DbHelperMySQL.RunProcedureSW("AreaKd_ADD_Cloud_C_WJ", out result, parameters);

            // The outcome mapping differs from Add. A null DataSet gives 0 and a non-"0" status
            // gives 0. A "0" status gives the new id, or 1 if reading that id or linking the
            // template throws.
            if (ds == null)
            {
                result = 0;
            }
            else if (ds.Tables[0].Rows[0][0].ToString() == "0")
            {
                try  
                {
                    // The cast needs the output value to be a boxed int. DBNull or any other type
                    // throws InvalidCastException, which the catch turns into 1.
                    result = (int)parameters[0].Value;
                    //如果存在道闸模板，传入areaid,道闸模板名称，道闸方式Status==1
                    if (result > 0&&!string.IsNullOrEmpty(model.SlipName)&&model.Status==1)
                    {
                        AreaBySlipFormat(result, model.SlipName);
                    }
                }
                catch
                {
                    result = 1;
                }
            }
            else  //0代表成功，1代表添加失败
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Inserts a parking-space row for the area whose numeric id is areaID. It uses the same
        /// status mapping as AreaKd_ADD_Cloud_Tao but has no template step.
        /// </summary>
        public int AreaByParkingSpace_ADD_Cloud_WBM(ParkingSpace model,int areaID)
        {
         

            int result;
            //定义参数
            MySqlParameter[] parameters = {
                    new MySqlParameter("rid", MySqlDbType.Int32,3),
                    new MySqlParameter("rAreaID", MySqlDbType.Int32,3),
					new MySqlParameter("rtotalNum", MySqlDbType.Int32,3),
                    new MySqlParameter("roilNum", MySqlDbType.Int32,3),
                    new MySqlParameter("roilUseNum", MySqlDbType.Int32,3),
                    new MySqlParameter("rextend", MySqlDbType.VarChar,50),
                    new MySqlParameter("rextend1", MySqlDbType.VarChar,50),
                    new MySqlParameter("rtotalUseNum", MySqlDbType.Int32,3),
                    new MySqlParameter("rstatus", MySqlDbType.Int32,3),

            };
            // The index-increment pattern covers nine parameters: 0 is the output rid, 1 is
            // areaID, and 8 is status. Assignments must stay in array order.
            int index = 0;
            parameters[index++].Direction = ParameterDirection.Output;
            parameters[index++].Value = areaID;
            parameters[index++].Value = model.totalNum;
            parameters[index++].Value = model.oilNum;
            parameters[index++].Value = model.oilUseNum;
            parameters[index++].Value = model.extend;
            parameters[index++].Value = model.extend1;
            parameters[index++].Value = model.totalUseNum;
            parameters[index++].Value = model.status;

            //执行存储过程
            DataSet ds = DbHelperMySQL.RunProcedureSW("T_PAK_ParkingAreaByParkingSpace_ADD_Cloud_WBM", out result, parameters);

            // Returns 0 for a null DataSet or a non-"0" status, the new id on success, or 1 when
            // the output value is not a boxed int.
            if (ds == null)
            {
                result = 0;
            }
            else if (ds.Tables[0].Rows[0][0].ToString() == "0")
            {
                try
                {
                    result = (int)parameters[0].Value;
                }
                catch
                {
                    result = 1;
                }
            }
            else  //0代表成功，1代表添加失败
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// 据区域ID，返回区域车位数据模型
        /// </summary>
        /// <param name="areaID">区域ID</param>
        public ParkingSpace GetAreaByParkingSpace(string areaID)
        {
            // Every failure inside this block, such as a non-numeric value in an int column, ends
            // in the catch, so a null result means either no row or an error.
            try
            {
                MySqlParameter[] parameters = {
					    new MySqlParameter("rParkingAreaID", MySqlDbType.VarChar)
			    };
                parameters[0].Value = areaID;

                ParkingSpace model = new ParkingSpace();
                DataSet ds = DbHelperMySQL.RunProcedure("GetAreaByParkingSpace_WBM", parameters, "ds");
                // Only the first row is read; zero rows gives null.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // DBNull.ToString() returns "", so an empty check like this one leaves the
                    // model's default value in place instead of letting int.Parse throw.
                    if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                    {
                        model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                    }
                    model.ParkingAreaID = ds.Tables[0].Rows[0]["ParkingAreaID"].ToString();
                    if (ds.Tables[0].Rows[0]["totalNum"].ToString() != "")
                    {
                        model.totalNum = int.Parse(ds.Tables[0].Rows[0]["totalNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["oilNum"].ToString() != "")
                    {
                        model.oilNum = int.Parse(ds.Tables[0].Rows[0]["oilNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["oilUseNum"].ToString() != "")
                    {
                        model.oilUseNum = int.Parse(ds.Tables[0].Rows[0]["oilUseNum"].ToString());
                    }
                    model.extend = ds.Tables[0].Rows[0]["extend"].ToString();
                    model.extend1 = ds.Tables[0].Rows[0]["extend1"].ToString();
                    if (ds.Tables[0].Rows[0]["totalUseNum"].ToString() != "")
                    {
                        model.totalUseNum = int.Parse(ds.Tables[0].Rows[0]["totalUseNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["status"].ToString() != "")
                    {
                        model.status = int.Parse(ds.Tables[0].Rows[0]["status"].ToString());
                    }
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // The exception text is logged before null is returned, so callers see no
                // exception.
                ExLog.ExceptionLog(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Matches the row by model.id and overwrites all eight other columns from the model; true
        /// only when the helper returns exactly 1.
        /// </summary>
        public bool UpdateAreaByParkingSpace(ParkingSpace model)
        {
            int result;
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,3),
                    new MySqlParameter("rParkingAreaID", MySqlDbType.VarChar,10),
					new MySqlParameter("rtotalNum", MySqlDbType.Int32,3),
                    new MySqlParameter("roilNum", MySqlDbType.Int32,3),
                    new MySqlParameter("roilUseNum", MySqlDbType.Int32,3),	
					new MySqlParameter("rextend", MySqlDbType.VarChar,50),
                    new MySqlParameter("rextend1", MySqlDbType.VarChar,50),
                    new MySqlParameter("rtotalUseNum", MySqlDbType.Int32,3),
                    new MySqlParameter("rstatus", MySqlDbType.Int32,3)
            };
            parameters[0].Value = model.id;
            parameters[1].Value = model.ParkingAreaID;
            parameters[2].Value = model.totalNum;
            parameters[3].Value = model.oilNum;
            parameters[4].Value = model.oilUseNum;
            parameters[5].Value = model.extend;
            parameters[6].Value = model.extend1;
            parameters[7].Value = model.totalUseNum;
            parameters[8].Value = model.status;
            int j = DbHelperMySQL.RunProcedure("UpdateAreaByParkingSpace_WBM", out result, parameters);
            return j == 1;
        }

        /// <summary>
        /// 如果存在道闸模板，传入areaid,道闸模板名称，道闸方式Status==1
        /// </summary>
        /// <param name="AreaID">区域ID</param>
        /// <param name="SlipName">道闸模板数据</param>
        public void AreaBySlipFormat(int AreaID, string SlipName)
        {
            // Returns nothing, and the helper's result is discarded. Exceptions are not caught
            // here, so they reach the caller; AreaKd_ADD_Cloud_Tao turns them into 1.
            int result;
            MySqlParameter[] parameters = {
                    new MySqlParameter("rAreaID", MySqlDbType.Int32,3),
					new MySqlParameter("rSlipName", MySqlDbType.VarChar,253)
			};
            parameters[0].Value = AreaID;
            parameters[1].Value = SlipName;
            DbHelperMySQL.RunProcedure("AreaBySlipFormat_WBM", out result, parameters);
           
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(AreaKd1 model)
        {
            // Unlike Add, this passes curCarNum and takes rid as an input key rather than an
            // output. It is true only when the helper returns exactly 1.
            int result;
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,3),
                    new MySqlParameter("rname", MySqlDbType.VarChar,10),
					new MySqlParameter("rnml_rateId", MySqlDbType.VarChar,10),
					new MySqlParameter("rfeteDay_rateId", MySqlDbType.VarChar,10),
					new MySqlParameter("rrestDay_rateId", MySqlDbType.VarChar,10),
					new MySqlParameter("rcurCarNum", MySqlDbType.Int32,3),
					new MySqlParameter("rMaxTempCarNum", MySqlDbType.Int32,3),
					new MySqlParameter("rStartTm", MySqlDbType.DateTime),
					new MySqlParameter("rEndTm", MySqlDbType.DateTime)};

            parameters[0].Value = model.id;
        
            parameters[1].Value = model.name;
            parameters[2].Value = model.nml_rateId;
            parameters[3].Value = model.feteDay_rateId;
            parameters[4].Value = model.restDay_rateId;
            parameters[5].Value = model.curCarNum;
            parameters[6].Value = model.MaxTempCarNum;
            parameters[7].Value = model.StartTm;
            parameters[8].Value = model.EndTm;
            int j = DbHelperMySQL.RunProcedure("AreaKd1_Update_Li", out result, parameters);
            return j == 1;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int id)
        {
            int result;
            MySqlParameter[] parameters = {
                    new MySqlParameter("rid",MySqlDbType.Int32,3)
			};
            parameters[0].Value = id;
            DataSet ds = DbHelperMySQL.RunProcedureSW("AreaKd1_Delete_Li", out result, parameters);
            // A null DataSet gives 1, just like a failed delete, so any nonzero result should be
            // treated as "not deleted".
            if (ds == null)
            {
                return 1;
            }
            // As in Add, an empty first table throws here, and this method does not catch it.
            if (ds.Tables[0].Rows[0][0].ToString() == "0")
            {
                result = 0;
            }
            else     //1代表删除失败，由于区域存在设备
            {
                result = 1;
            }
            return result;
        }


        /// <summary>
        /// 返回区域集合
        /// </summary>
        public DataSet GetList(string  parkId)
        {
            // The DataSet's table is named "AreaKd1", so callers can look it up by that name as
            // well as by index 0.
            MySqlParameter[] parameters = {
                                    new MySqlParameter("rparkId", MySqlDbType.VarChar,20)
                            };
            parameters[0].Value = parkId;
            return DbHelperMySQL.RunProcedure("AreaKd1_GetList_Li", parameters, "AreaKd1");
        }

        public int GetId(string name)
        {
            // The name is escaped before it is placed inside the quoted literal. A null name
            // becomes "''" through string concatenation, so it only matches rows whose name is
            // empty.
            object temp = DbHelperMySQL.GetSingle("select id from areaKd1 where name='" + EscapeSqlValue(name) + "'");
            // Returns 0 when no row matches. int.Parse throws when the value is not a plain
            // integer, so an odd result becomes an exception for the caller.
            if (temp == null)
            {
                return 0;
            }
            return int.Parse(temp.ToString());
        }

        //查询操作
        /// <summary>
        /// 据自增ID，返回区域数据模型
        /// </summary>
        /// <param name="id">自增ID</param>
        public AreaKd1 GetModel(int id)
        {
            // Exceptions in this block, including DateTime.Parse or int.Parse failures, are logged
            // and yield null, the same as a missing row.
            try
            {
                MySqlParameter[] parameters = {
					    new MySqlParameter("rid", MySqlDbType.Int32)
			    };
                parameters[0].Value = id;

                AreaKd1 model = new AreaKd1();
                DataSet ds = DbHelperMySQL.RunProcedure("AreaKd1_GetModel_YS", parameters, "ds");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                    {
                        model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                    }
                    model.name = ds.Tables[0].Rows[0]["name"].ToString();
                    if (ds.Tables[0].Rows[0]["maxCarNum"].ToString() != "")
                    {
                        model.maxCarNum = int.Parse(ds.Tables[0].Rows[0]["maxCarNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["curCarNum"].ToString() != "")
                    {
                        model.curCarNum = int.Parse(ds.Tables[0].Rows[0]["curCarNum"].ToString());
                    }
                    model.nml_rateId = ds.Tables[0].Rows[0]["nml_rateId"].ToString();
                    model.feteDay_rateId = ds.Tables[0].Rows[0]["feteDay_rateId"].ToString();
                    model.restDay_rateId = ds.Tables[0].Rows[0]["restDay_rateId"].ToString();
                    if (ds.Tables[0].Rows[0]["MaxTempCarNum"].ToString() != "")
                    {
                        model.MaxTempCarNum = int.Parse(ds.Tables[0].Rows[0]["MaxTempCarNum"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CurTempCarNum"].ToString() != "")
                    {
                        model.CurTempCarNum = int.Parse(ds.Tables[0].Rows[0]["CurTempCarNum"].ToString());
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["StartTm"].ToString()))
                    {
                        model.StartTm = DateTime.Parse(ds.Tables[0].Rows[0]["StartTm"].ToString());
                    }
                    if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["EndTm"].ToString()))
                    {
                        model.EndTm = DateTime.Parse(ds.Tables[0].Rows[0]["EndTm"].ToString());
                    }
                    // These columns are read only when the result set has them, so the method also
                    // works with procedure output that lacks them.
                    if (ds.Tables[0].Columns.Contains("ParkingAreaID"))
                    {
                        model.ParkingAreaID = ds.Tables[0].Rows[0]["ParkingAreaID"].ToString();
                    }
                    // The IsFull column feeds the IsFulll property. Unlike the earlier int fields,
                    // there is no empty check, so a DBNull here makes int.Parse throw and the
                    // whole method returns null.
                    if (ds.Tables[0].Columns.Contains("IsFull"))
                    {
                        model.IsFulll = int.Parse(ds.Tables[0].Rows[0]["IsFull"].ToString());
                    }
                    if (ds.Tables[0].Columns.Contains("IsShowLEDSpaces"))
                    {
                        model.IsShowLEDSpaces = int.Parse(ds.Tables[0].Rows[0]["IsShowLEDSpaces"].ToString());
                    }
                    if (ds.Tables[0].Columns.Contains("TimeOutPayType"))
                    {
                        model.TimeOutPayType =int.Parse(ds.Tables[0].Rows[0]["TimeOutPayType"].ToString());
                    }
                    if (ds.Tables[0].Columns.Contains("FreeCarRule"))
                    {
                        model.FreeCarRule = ds.Tables[0].Rows[0]["FreeCarRule"].ToString();
                    }
                    if (ds.Tables[0].Columns.Contains("ParkID"))
                    {
                        model.ParkID = ds.Tables[0].Rows[0]["ParkID"].ToString();
                    }
                    //2022-7-14增加区域道闸模板
                    if (ds.Tables[0].Columns.Contains("SlipName"))
                    {
                        model.SlipName = ds.Tables[0].Rows[0]["SlipName"].ToString();
                    }

                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                ExLog.ExceptionLog(ex.ToString());
                return null;
            }
        }
        
        /// <summary>
        /// 返回设备信息
        /// </summary>
        public DataTable GetCarPort()
        {
            // No parameters are passed. Tables["ds"] returns null if the result holds no table of
            // that name.
            return DbHelperMySQL.RunProcedure("AreaKd1_GetCarPortList_Li", null, "ds").Tables["ds"];
        }

        /// <summary>
        /// 当前临时车数加1
        /// </summary>
        public bool AreaCurNum_Update_Tao(string DevAdr)
        {
            int result;
            // Any exception, including an empty first table, gives false, so false covers both a
            // failed update and an error.
            try
            {
                MySqlParameter[] parameters = {
                    new MySqlParameter("rDevAdr", MySqlDbType.VarChar,10)
                    };
                parameters[0].Value = DevAdr;
                //更新失败，则回滚
                DataSet ds = DbHelperMySQL.RunProcedureSW("AreaCurNum_Update_Tao", out result, parameters);
                if (ds == null)
                {
                    return false;
                }
                else
                {
                    // Only a first cell of "0" counts as success; every other value, or a null
                    // DataSet, gives false.
                    if (ds.Tables[0].Rows[0][0].ToString() == "0")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch
            {
                return false;
            }
           
        }

        /// <summary>
        /// 数据行转换为区域数据模型
        /// </summary>
        public AreaKd1 DataRowToModel(DataRow row)
        {
            // Has no try/catch, so parse errors reach the caller. Row fields use the same
            // empty-string checks as GetModel.
            AreaKd1 model = new AreaKd1();
            if (row["id"].ToString() != "")
            {
                model.id = int.Parse(row["id"].ToString());
            }
            model.name = row["name"].ToString();
            if (row["maxCarNum"].ToString() != "")
            {
                model.maxCarNum = int.Parse(row["maxCarNum"].ToString());
            }
            if (row["curCarNum"].ToString() != "")
            {
                model.curCarNum = int.Parse(row["curCarNum"].ToString());
            }
            model.nml_rateId = row["nml_rateId"].ToString();
            model.feteDay_rateId = row["feteDay_rateId"].ToString();
            model.restDay_rateId = row["restDay_rateId"].ToString();
            if (row["MaxTempCarNum"].ToString() != "")
            {
                model.MaxTempCarNum = int.Parse(row["MaxTempCarNum"].ToString());
            }
            if (row["CurTempCarNum"].ToString() != "")
            {
                model.CurTempCarNum = int.Parse(row["CurTempCarNum"].ToString());
            }
            string startTm = row["StartTm"].ToString();
            string endTm = row["EndTm"].ToString();
            if (!string.IsNullOrEmpty(startTm))
            {
                model.StartTm = DateTime.Parse(row["StartTm"].ToString());
            }
            if (!string.IsNullOrEmpty(endTm))
            {
                model.EndTm = DateTime.Parse(row["EndTm"].ToString());
            }
            if (row.Table.Columns.Contains("ParkingAreaID"))
            {
                model.ParkingAreaID = row["ParkingAreaID"].ToString();
            }
            // WarnTime and TimeOutPayType are parsed without an empty check, so a DBNull in either
            // column makes int.Parse throw.
            if (row.Table.Columns.Contains("WarnTime"))
            {
                model.WarnTime = int.Parse(row["WarnTime"].ToString());
            }
            if (row.Table.Columns.Contains("TimeOutPayType"))
            {
                model.TimeOutPayType = int.Parse(row["TimeOutPayType"].ToString());
            }
            if (row.Table.Columns.Contains("ParkID"))
            {
                model.ParkID = row["ParkID"].ToString();
            }
            return model;
        }

        /// <summary>
        /// 返回设备
        /// </summary>
        public DataTable GetSpaceList()
        {
            // Like GetCarPort, this returns null when the result holds no table named "ds".
            return DbHelperMySQL.RunProcedure("AreaKd2_GetList_TY", null, "ds").Tables["ds"];
        }

        /// <summary>
        /// 返回设备
        /// </summary>
        public DataTable GetDevByArea1(int id)
        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("rid",MySqlDbType.Int32)
            };
            parameters[0].Value = id;
            DataSet ds = DbHelperMySQL.RunProcedure("AreaKd1_GetDevList_TY", parameters, "ds");
            // Returns null rather than an empty table when there are no tables or no rows, so
            // callers must check for null.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0];
            }
            return null;
        }

        public int GetModelAreaID(string cdDevAdr,string parkId)
        {

            // Matches ParkingAreaID against cdDevAdr and ParkID against parkId, both escaped.
            // LIMIT 1 makes it return one id even if several rows match, and 0 when none do.
            object temp = DbHelperMySQL.GetSingle("SELECT id FROM areakd1 where ParkingAreaID='"+EscapeSqlValue(cdDevAdr)+"' and ParkID='"+EscapeSqlValue(parkId)+"' limit 1");
            if (temp!=null)
            {
                return int.Parse(temp.ToString());
            }
            return 0;
          
        }

        //获取内场车辆数
        public int GetCurTempCarNum_InArea(string areaKd2ID)
        {
            try
            {
                MySqlParameter[] parameters = {
                    new MySqlParameter("rareaKd2ID", MySqlDbType.VarChar,30)
                    };
                parameters[0].Value = areaKd2ID;

                DataSet ds = DbHelperMySQL.RunProcedure("AreaKd1_GetCurTempCarNum_InArea_Tao", parameters, "ds");
                // Reads only the first cell of the first row. A null DataSet, an empty result, or
                // any exception (such as an empty cell failing int.Parse) all give 0.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    //但Kd1中没有临时车数字段
                    return int.Parse(ds.Tables[0].Rows[0][0].ToString());
                }
                else
                {
                    return 0;
                }
            }
            catch
            {
                return 0;
            }
        }
        public DataTable GetParkArea(string monKdID)
        {
            MySqlParameter[] parameters = {
            new MySqlParameter("rmonKdID", MySqlDbType.VarChar,30)
          };
            parameters[0].Value = monKdID;
            DataSet ds = DbHelperMySQL.RunProcedure("AreaKd1_GetParkArea_Tao", parameters, "ds");
            // Returns the first table only if it has rows, otherwise null. Unlike
            // GetCurTempCarNum_InArea, a null DataSet is not checked here.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0];
            }
            return null;
        }

        private static string EscapeSqlValue(string value)
        {
            // A null value is passed through unchanged instead of being escaped. When it is
            // concatenated into a query, it becomes an empty string between the quotes.
            if (value == null)
            {
                return value;
            }
            // MySqlHelper.EscapeString escapes characters such as quotes and backslashes, so the
            // value stays inside the single-quoted literal it is placed in.
            return MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

    }
}
