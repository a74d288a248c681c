/*
 * Reads parking entry and exit photo records for the real-time data views, one public method per
 * kind of record (temporary, monthly, ticket, VIP, citizen, rental, unplated and arrears) plus
 * plate-state lookups and paged listings. Every method follows the same path: build a fixed
 * MySqlParameter array, fill each slot by index in declaration order, choose a procedure name,
 * then call DbHelperMySQL.RunProcedure with that name, the array and the table name "ds". Some
 * methods choose the name by comparing a language string with "en" or by an integer tag. Most
 * return only the "ds" table, while the paged and plate-state queries return the whole DataSet.
 * The class has no fields, so calls share no state and may come in any order.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using IDAL.nowParkMsg;
using PMS.DBUtility;
namespace MySqlDAL.nowParkMsg
{
    /// <summary>
    /// 实时数据处理
    /// </summary>
    public class NowDealPhotoSqlHandleClient : INowDealPhotoSqlHandleClient
    {
        #region 临停入场照片信息
        /// <summary>
        /// 获取临停入场照片信息[虚拟有牌车使用]
        /// </summary>
        /// <param name="inDevName">入场设备名称</param>
        /// <param name="inTmBgTm">入场时间范围_入场起始时间</param>
        /// <param name="inTmEndTm">入场时间范围_入场结束时间</param>
        /// <param name="inCarNo">车牌号</param>
        /// <param name="addr">查询消费方式(多选)</param>
        /// <param name="userName">操作员</param>
        /// <param name="tag">触发显示标志:0-未触发收费,1-已触发收费</param>
        /// <param name="lan">默认简体中文</param>
        /// <returns>入场照片信息数据集</returns>
        public DataTable GetMonCdInPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string inCarNo, string addr, string userName, int tag, string lan = "zh-CN")
        {
            // Six named slots; the assignments below fill them by array index, so the order here
            // decides which argument each named parameter receives.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rinDevName"    ,MySqlDbType.VarChar,10),
                    new MySqlParameter("rinTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("rinTmEndTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("rinCarNo"       ,MySqlDbType.VarChar,20),
                    new MySqlParameter("rADdr"          ,MySqlDbType.VarChar,100),
                    new MySqlParameter("ruserName"          ,MySqlDbType.VarChar,20)
            };
            // Indexes follow the declaration order: 0 device, 1 and 2 the entry time range, 3
            // plate, 4 the multi-select consumption-type filter, 5 operator.
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = inCarNo;
            parameters[4].Value = addr;
            parameters[5].Value = userName;
            // Only tag 0 picks the _Li procedure; every other value, such as 1, 2 or -1, falls
            // through to _Tao, so this method never uses the null return that GetTmpCdInPhotoInfo
            // gives for unknown tags.
            if (tag == 0)
            {
                // DataTableCollection's string indexer returns null rather than throwing when no
                // table named "ds" exists, so a null result here means RunProcedure gave back a
                // set without that table.
                return DbHelperMySQL.RunProcedure("MonCdInPhotoInfoTemp_GetList_Li", parameters, "ds").Tables["ds"];
            }
            // Reached for any non-zero tag, with exactly the same six parameter values as the tag
            // 0 branch.
            return DbHelperMySQL.RunProcedure("MonCdInPhotoInfoTemp_GetList_Tao", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// 获取临停出场照片信息[虚拟有牌车使用]
        /// </summary>
        /// <param name="inDevName">入场设备名称</param>
        /// <param name="inTmBgTm">入场时间范围_入场起始时间</param>
        /// <param name="inTmEndTm">入场时间范围_入场结束时间</param>
        /// <param name="outDevName">出场设备名称</param>
        /// <param name="outTmBgTm">出场时间范围_出场起始时间</param>
        /// <param name="outTmEndTm">出场时间范围_出场结束时间</param>
        /// <returns>出场照片信息数据集</returns>
        public DataTable GetMonCdOutPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string outDevName, DateTime outTmBgTm, DateTime outTmEndTm)
        {
            // Nine slots declared, opening with the same entry-device and entry/exit time-range
            // layout used by the other exit-photo overloads.
            MySqlParameter[] parameters = {
					new MySqlParameter("rinDevName"    ,MySqlDbType.VarChar,10),
                    new MySqlParameter("rinTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("rinTmEndTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routDevName"    ,MySqlDbType.VarChar,10),
                    new MySqlParameter("routTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routTmEndTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("rADdr"     ,MySqlDbType.VarChar,100),
                    new MySqlParameter("ruserName"     ,MySqlDbType.VarChar,20),
                    new MySqlParameter("rcarNo"     ,MySqlDbType.VarChar,20)
            };
            // Slots 0 to 5 take the two device names and the two time ranges, in the order the
            // array declares them.
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = outDevName;
            parameters[4].Value = outTmBgTm;
            parameters[5].Value = outTmEndTm;
            // This overload has no language or tag branch; the overload below, which also takes an
            // operator code and a language, is the one that can pick a different procedure.
            return DbHelperMySQL.RunProcedure("MonCdOutPhotoInfoTemp_GetList_Li", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// 获取临停出场照片信息[虚拟有牌车使用]
        /// </summary>
        /// <param name="inDevName">入场设备名称</param>
        /// <param name="inTmBgTm">入场时间范围_入场起始时间</param>
        /// <param name="inTmEndTm">入场时间范围_入场结束时间</param>
        /// <param name="outDevName">出场设备名称</param>
        /// <param name="outTmBgTm">出场时间范围_出场起始时间</param>
        /// <param name="outTmEndTm">出场时间范围_出场结束时间</param>
        /// <param name="outUserCode">出口操作员</param>
        /// <param name="Lan">语言</param>
        /// <returns>出场照片信息数据集</returns>
        public DataTable GetMonCdOutPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string outDevName, DateTime outTmBgTm, DateTime outTmEndTm, string outUserCode,string Lan)
        {
            // Seven slots: the six range and device slots shared with the shorter overload, plus
            // the exit operator code at index 6.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rinDevName"    ,MySqlDbType.VarChar,10),
                    new MySqlParameter("rinTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("rinTmEndTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routDevName"    ,MySqlDbType.VarChar,10),
                    new MySqlParameter("routTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routTmEndTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routUserCode"     ,MySqlDbType.VarChar,10)

            };
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = outDevName;
            parameters[4].Value = outTmBgTm;
            parameters[5].Value = outTmEndTm;
            // The operator code fills the last slot, index 6, which matches the array length of 7.
            parameters[6].Value = outUserCode;
            // Plain string equality is ordinal and case-sensitive, so only exactly "en" matches;
            // "EN", "en-US", "zh-TW" and null all take the else branch without error.
            if (Lan == "en")
            {
                // English-language variant, called with the same seven parameter values as the
                // else branch.
                return DbHelperMySQL.RunProcedure("MonCdOutPhotoInfoTemp_GetList_Tao_EN", parameters, "ds").Tables["ds"];
            }
            else
            {
                // Default branch for every language value other than exactly "en".
                return DbHelperMySQL.RunProcedure("MonCdOutPhotoInfoTemp_GetList_TW", parameters, "ds").Tables["ds"];
            }
            
        }

        #endregion

        #region 收费入场照片信息
        /// <summary>
        /// 获取临停收费入场照片信息[有牌车使用]
        /// </summary>
        /// <param name="inDevName">入场设备名称</param>
        /// <param name="inTmBgTm">入场时间范围_入场起始时间</param>
        /// <param name="inTmEndTm">入场时间范围_入场结束时间</param>
        /// <param name="inCarNo">车牌号</param>
        /// <param name="tag">触发显示标志:0-未触发收费,1-已触发收费</param>
        /// <param name="lan">默认简体中文 en-US  zh-TW 繁体中文</param>
        /// <returns>入场照片信息数据集</returns>
        public DataTable GetTmpCdInPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string inCarNo,  int tag,string lan="zh-CN")
        {
            // Four slots shared by every tag branch below; none of the branches adds parameters,
            // only the procedure name changes.
            MySqlParameter[] parameters = {
					new MySqlParameter("rinDevName"    ,MySqlDbType.VarChar,10),
                    new MySqlParameter("rinTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("rinTmEndTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("rinCarNo"       ,MySqlDbType.VarChar,20)
            };
            // Index 0 device, 1 and 2 the entry range, 3 plate; neither tag nor lan is sent as a
            // value, since both only pick the procedure name.
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = inCarNo;
           
            // Tag dispatch: 0 splits further on language, while 1, 2, 3 and 4 each map to one
            // fixed procedure. Values outside 0 to 4 reach the final return null.
            if (tag == 0)
            {
                // Exact "en" only; the documented "en-US" value does not match and goes to the
                // non-English procedure.
                if (lan == "en")
                {
                    return DbHelperMySQL.RunProcedure("TmpCdInPhotoInfoTemp_GetList_Plate_EN_Tao", parameters, "ds").Tables["ds"];
                }
                else
                {
                    // Used for tag 0 with any language value other than exactly "en", including
                    // the default "zh-CN".
                    return DbHelperMySQL.RunProcedure("TmpCdInPhotoInfoTemp_GetList_Plate_Tao", parameters, "ds").Tables["ds"];
                }
            }
            else if (tag == 1)
            {
                // Tag 1 uses no language check; the same procedure serves every lan value.
                return DbHelperMySQL.RunProcedure("TmpCdInPhotoInfoTemp_GetList_SucPlate_Tao", parameters, "ds").Tables["ds"];
            }
            else if (tag == 2)          //月卡（入口卡处理）
            {
                // The month-card branch still sends the same four temporary-parking parameters;
                // only the procedure name differs.
                return DbHelperMySQL.RunProcedure("MonCdInPhotoInfoTemp_GetList_SucPlate_Tao", parameters, "ds").Tables["ds"];
            }
            else if (tag == 3)          //月卡/临停
            {
                // Tag 3 combines month-card and temporary records in a single call rather than
                // merging two results here.
                return DbHelperMySQL.RunProcedure("TmpAndMonCdInPhotoInfoTemp_GetList_SucPlate_Tao", parameters, "ds").Tables["ds"];
            }
            else if (tag == 4)      // 共用找入口车辆
            {
                // Tag 4 calls the one procedure named with the _TY suffix in this class, with the
                // same four parameters.
                return DbHelperMySQL.RunProcedure("tmpcdinoutinfortemp_GetList_SucPlate_TY", parameters, "ds").Tables["ds"];
            }
            // Any tag outside 0 to 4, for example 5 or -1, returns null without a query, so
            // callers must check for null before reading Rows.
            return null;
        }

        /// <summary>
        /// 获取临停收费入场照片信息[有牌车使用]
        /// </summary>
        /// <param name="inDevName">入场设备名称</param>
        /// <param name="inTmBgTm">入场时间范围_入场起始时间</param>
        /// <param name="inTmEndTm">入场时间范围_入场结束时间</param>
        /// <param name="inCarNo">车牌号</param>
        /// <param name="tag">触发显示标志:0-未触发收费,1-已触发收费</param>
        /// <param name="tagPlate">触发车牌显示标志</param>
        /// <param name="lan">默认简体中文 en-US  zh-TW 繁体中文</param>
        /// <returns>入场照片信息数据集</returns>
        public DataSet GetTmpCdInPhotoInfo_ListByPage(string inDevName, DateTime? inTmBgTm, DateTime? inTmEndTm, string inCarNo, int tag, int tagPlate, int PageIndex, int PageSize, string lan = "zh-CN", string ParkID = "")
        {
            // Ten slots covering the filters, tag, tagPlate, paging, language and park ID. Unlike
            // the non-paged query, tag and lan go to the procedure as values instead of choosing a
            // procedure name.
            MySqlParameter[] parameters = {
					new MySqlParameter("rinDevName"    ,MySqlDbType.VarChar,10),
                    new MySqlParameter("rinTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("rinTmEndTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("rinCarNo"       ,MySqlDbType.VarChar,20),
                    new MySqlParameter("rtag"       ,MySqlDbType.Int32),
                    new MySqlParameter("rtagPlate"       ,MySqlDbType.Int32),
                    new MySqlParameter("rPageIndex"       ,MySqlDbType.Int32),
                    new MySqlParameter("rPageSize"       ,MySqlDbType.Int32),
                    new MySqlParameter("rlan"       ,MySqlDbType.VarChar,20),
                   new MySqlParameter("rParkID"       ,MySqlDbType.VarChar,20)
                   

            };
            // Each assignment post-increments index, so the nth statement fills slot n. Adding a
            // filter means inserting at the same position in both the array and this list;
            // otherwise every later value shifts into the wrong named parameter.
            int index = 0;
            parameters[index++].Value = inDevName;
            // The nullable range bounds are assigned as they are, so a null DateTime? leaves the
            // parameter Value null; nothing here substitutes a default date.
            parameters[index++].Value = inTmBgTm;
            parameters[index++].Value = inTmEndTm;
            parameters[index++].Value = inCarNo;
            // Here tag sits at index 4, ahead of the paging slots; the ListContainOut query
            // further down puts tag after the language slot, so the two layouts are not
            // interchangeable.
            parameters[index++].Value = tag;
            parameters[index++].Value = tagPlate;
            parameters[index++].Value = PageIndex;
            parameters[index++].Value = PageSize;
            parameters[index++].Value = lan;

            // This is the tenth assignment, leaving index at 10, equal to the array length. One
            // more assignment without a matching declared slot would throw
            // IndexOutOfRangeException.
            parameters[index++].Value = ParkID;

            // Returns the DataSet from RunProcedure as it is, not just the "ds" table, so the
            // caller picks out the tables it needs.
            return DbHelperMySQL.RunProcedure("GetTmpCdInPhotoInfo_ListByPage_C_ZZW", parameters, "ds");
        }
        /// <summary>
        /// 获取临停收费出场照片信息[有牌车使用]
        /// </summary>
        /// <param name="inDevName">入场设备名称</param>
        /// <param name="inTmBgTm">入场时间范围_入场起始时间</param>
        /// <param name="inTmEndTm">入场时间范围_入场结束时间</param>
        /// <param name="outDevName">出场设备名称</param>
        /// <param name="outTmBgTm">出场时间范围_出场起始时间</param>
        /// <param name="outTmEndTm">出场时间范围_出场结束时间</param>
        /// <returns>出场照片信息数据集</returns>
        public DataTable GetTmpCdOutPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string outDevName, DateTime outTmBgTm, DateTime outTmEndTm)
        {
            // Eight slots, declared in the same entry-then-exit order as the other exit overloads.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rinDevName"    ,MySqlDbType.VarChar,10),
                    new MySqlParameter("rinTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("rinTmEndTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routDevName"    ,MySqlDbType.VarChar,10),
                    new MySqlParameter("routTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routTmEndTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routCarNo"     ,MySqlDbType.VarChar,10),
                    new MySqlParameter("routticcode"     ,MySqlDbType.VarChar,10)
            };
            // Slots 0 to 5 receive the device names and time ranges by index.
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = outDevName;
            parameters[4].Value = outTmBgTm;
            parameters[5].Value = outTmEndTm;
            // No language branch in this overload; the _Li procedure runs for every call.
            return DbHelperMySQL.RunProcedure("TmpCdOutPhotoInfoTemp_GetList_Li", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// 获取临停收费出场照片信息[有牌车使用]
        /// </summary>
        /// <param name="inDevName">入场设备名称</param>
        /// <param name="inTmBgTm">入场时间范围_入场起始时间</param>
        /// <param name="inTmEndTm">入场时间范围_入场结束时间</param>
        /// <param name="outDevName">出场设备名称</param>
        /// <param name="outTmBgTm">出场时间范围_出场起始时间</param>
        /// <param name="outTmEndTm">出场时间范围_出场结束时间</param>
        /// <param name="outUserCode">出口操作员</param>
        /// <param name="LanguageName">语言名称</param>
        /// <returns>出场照片信息数据集</returns>
        public DataTable GetTmpCdOutPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string outDevName, DateTime outTmBgTm, DateTime outTmEndTm, string outUserCode, String LanguageName)
        {
            // Seven slots; the exit operator code goes last, at index 6.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rinDevName"    ,MySqlDbType.VarChar,10),
                    new MySqlParameter("rinTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("rinTmEndTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routDevName"    ,MySqlDbType.VarChar,10),
                    new MySqlParameter("routTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routTmEndTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routUserCode"     ,MySqlDbType.VarChar,10)
            };
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = outDevName;
            parameters[4].Value = outTmBgTm;
            parameters[5].Value = outTmEndTm;
            parameters[6].Value = outUserCode;
            // Exact, case-sensitive match on "en"; a null LanguageName simply selects the
            // non-English procedure.
            if (LanguageName == "en")
            {
                return DbHelperMySQL.RunProcedure("TmpCdOutPhotoInfoTemp_GetList_Plate_EN_Tao", parameters, "ds").Tables["ds"];
            }
            else
            {
                // Default procedure for every LanguageName other than exactly "en".
                return DbHelperMySQL.RunProcedure("TmpCdOutPhotoInfoTemp_GetList_Plate_Tao", parameters, "ds").Tables["ds"];
            }
        }


        /// <summary>
        /// [功能]：车场后台-实时数据:出场照片时时统计
        /// </summary>
        /// <returns></returns>
        public DataSet GetTmpCdOutPhotoInfo_ListByPage(string inDevName, DateTime? inTmBgTm, DateTime? inTmEndTm, string outDevName, DateTime? outTmBgTm, DateTime? outTmEndTm, string outUserCode, String LanguageName, string outCarNo, int PageIndex, int PageSize, int tag, string ParkID = "")
        {
            // Eleven slots. Only the entry device comes before the exit filters, and after them
            // come plate, paging, language, tag and park ID.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rinDevName"    ,MySqlDbType.VarChar,10),
                    new MySqlParameter("routDevName"    ,MySqlDbType.VarChar,20),
                    new MySqlParameter("routTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routTmEndTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routUserCode"     ,MySqlDbType.VarChar,20),

                    new MySqlParameter("routCarNo"     ,MySqlDbType.VarChar,20),
                    new MySqlParameter("rPageIndex"       ,MySqlDbType.Int32),
                    new MySqlParameter("rPageSize"       ,MySqlDbType.Int32),
                    new MySqlParameter("rlan"       ,MySqlDbType.VarChar,20),
                    new MySqlParameter("rtag"       ,MySqlDbType.Int32),
                    new MySqlParameter("rParkID"       ,MySqlDbType.VarChar,20)
           
            };
            // Same post-increment pattern as the paged entry query; assignment order must track
            // the declaration order above slot for slot.
            int index = 0;
            parameters[index++].Value = inDevName;
            parameters[index++].Value = outDevName;
            // Slots 2 and 3 take the nullable exit range, passed through unchanged, so null bounds
            // arrive as null Values.
            parameters[index++].Value = outTmBgTm;
            parameters[index++].Value = outTmEndTm;
            parameters[index++].Value = outUserCode;

            parameters[index++].Value = outCarNo;
            parameters[index++].Value = PageIndex;
            parameters[index++].Value = PageSize;
            // Language is sent to the procedure as a value at index 8 instead of choosing between
            // procedure names as the non-paged overloads do.
            parameters[index++].Value = LanguageName;
            // In this layout tag follows the language slot, at index 9.
            parameters[index++].Value = tag;

            // The eleventh assignment, leaving index at 11, equal to the array length; the count
            // of assignments and the count of declared slots must stay equal.
            parameters[index++].Value = ParkID;

            // Whole DataSet returned, as with the paged entry query, so callers read the tables
            // they need themselves.
            return DbHelperMySQL.RunProcedure("TmpCdOutPhotoInfoTemp_GetListByPage_Plate_C_ZZW", parameters, "ds");
        }
        #endregion

        #region 电子车票入场/出场照片信息
        /// <summary>
        /// 获取临停收费入场照片信息[电子车票使用]
        /// </summary>
        /// <param name="inDevName">入场设备名称</param>
        /// <param name="inTmBgTm">入场时间范围_入场起始时间</param>
        /// <param name="inTmEndTm">入场时间范围_入场结束时间</param>
        /// <param name="inCarNo">车牌号</param>
        /// <param name="lan">默认简体中文</param>
        /// <returns>入场照片信息数据集</returns>
        public DataTable  GetTckBargainInPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string inCarNo, string lan)
        {
            // Five slots, with a ticket-code slot declared at size 50 after the usual device,
            // range and plate slots.
            MySqlParameter[] parameters = {
					new MySqlParameter("rinDevName"    ,MySqlDbType.VarChar,10),
                    new MySqlParameter("rinTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("rinTmEndTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("rinCarNo"       ,MySqlDbType.VarChar,20),
                    new MySqlParameter("rtckCode"       ,MySqlDbType.VarChar,50)
            };
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = inCarNo;
            // The ticket-code slot is set to a fixed value here rather than taken from an
            // argument, so callers cannot vary it through this method.
            parameters[4].Value = "";
            // Exact "en" chooses the English procedure; every other value, including null, chooses
            // _Li.
            if (lan == "en")
            {
                return DbHelperMySQL.RunProcedure("TckBargainInPhotoInfoTemp_GetList_Tao_EN", parameters, "ds").Tables["ds"];
            }
            else
            {
                // Non-English branch, called with the same five parameter values.
                return DbHelperMySQL.RunProcedure("TckBargainInPhotoInfoTemp_GetList_Li", parameters, "ds").Tables["ds"];
            }
        }
        /// <summary>
        /// 获取临停收费出场照片信息[电子车票使用]
        /// </summary>
        /// <param name="inDevName">入场设备名称</param>
        /// <param name="inTmBgTm">入场时间范围_入场起始时间</param>
        /// <param name="inTmEndTm">入场时间范围_入场结束时间</param>
        /// <param name="outDevName">出场设备名称</param>
        /// <param name="outTmBgTm">出场时间范围_出场起始时间</param>
        /// <param name="outTmEndTm">出场时间范围_出场结束时间</param>
        /// <returns>出场照片信息数据集</returns>
        public DataTable GetTckBargainOutPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string outDevName, DateTime outTmBgTm, DateTime outTmEndTm)
        {
            // Seven slots: the standard device and range layout followed by a ticket-code slot.
            MySqlParameter[] parameters = {
					new MySqlParameter("rinDevName"    ,MySqlDbType.VarChar,10),
                    new MySqlParameter("rinTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("rinTmEndTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routDevName"    ,MySqlDbType.VarChar,10),
                    new MySqlParameter("routTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routTmEndTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("rtckCode"     ,MySqlDbType.VarChar,50)
            };
            // Slots 0 to 5 get the devices and ranges in declaration order.
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = outDevName;
            parameters[4].Value = outTmBgTm;
            parameters[5].Value = outTmEndTm;
            // No language branch; this overload always calls the _Li procedure.
            return DbHelperMySQL.RunProcedure("TckBargainOutPhotoInfoTemp_GetList_Li", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// 获取临停收费出场照片信息[电子车票使用]
        /// </summary>
        /// <param name="inDevName">入场设备名称</param>
        /// <param name="inTmBgTm">入场时间范围_入场起始时间</param>
        /// <param name="inTmEndTm">入场时间范围_入场结束时间</param>
        /// <param name="outDevName">出场设备名称</param>
        /// <param name="outTmBgTm">出场时间范围_出场起始时间</param>
        /// <param name="outTmEndTm">出场时间范围_出场结束时间</param>
        /// <param name="outUserCode">出口操作员</param>
        /// <param name="LanguageName">语言名称</param>
        /// <returns>出场照片信息数据集</returns>
        public DataTable GetTckBargainOutPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string outDevName, DateTime outTmBgTm, DateTime outTmEndTm, string outUserCode, String LanguageName)
        {
            // Seven slots, with the exit operator code last, matching the other operator-aware
            // exit overloads.
            MySqlParameter[] parameters = {
					new MySqlParameter("rinDevName"    ,MySqlDbType.VarChar,10),
                    new MySqlParameter("rinTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("rinTmEndTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routDevName"    ,MySqlDbType.VarChar,10),
                    new MySqlParameter("routTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routTmEndTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routUserCode"     ,MySqlDbType.VarChar,10)
            };
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = outDevName;
            parameters[4].Value = outTmBgTm;
            parameters[5].Value = outTmEndTm;
            parameters[6].Value = outUserCode;
            // Case-sensitive comparison against "en"; any other value selects the _TW procedure.
            if (LanguageName == "en")
            {
                return DbHelperMySQL.RunProcedure("TckBargainOutPhotoInfoTemp_GetList_Tao_EN", parameters, "ds").Tables["ds"];
            }
            else
            {
                return DbHelperMySQL.RunProcedure("TckBargainOutPhotoInfoTemp_GetList_TW", parameters, "ds").Tables["ds"];
            }
        }
        #endregion

        #region 月卡（个性化版）入场/出场照片信息

        /// <summary>
        /// 获取月卡（个性化版）入场照片信息
        /// </summary>
        /// <param name="inDevName">入场设备名称</param>
        /// <param name="inTmBgTm">入场时间范围_入场起始时间</param>
        /// <param name="inTmEndTm">入场时间范围_入场结束时间</param>
        /// <param name="inCarNo">车牌号</param>
        /// <param name="lan">语言</param>
        /// <returns>入场照片信息数据集</returns>
        public DataTable GetAddMonCdPersonalTmpInPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string inCarNo, String lan)
        {
            // Four slots: device, entry range and plate.
            MySqlParameter[] parameters = {
					new MySqlParameter("rinDevName"    ,MySqlDbType.VarChar,10),
                    new MySqlParameter("rinTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("rinTmEndTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("rinCarNo"       ,MySqlDbType.VarChar,20)
            };
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = inCarNo;
            // One fixed procedure serves every call of this entry query.
            return DbHelperMySQL.RunProcedure("AddMonCdConsumeInfoPersonalTemp_GetInPhotoList_Li", parameters, "ds").Tables["ds"];
        }


        /// <summary>
        /// 获取月卡（个性化版）出场照片信息
        /// </summary>
        /// <param name="inDevName">入场设备名称</param>
        /// <param name="inTmBgTm">入场时间范围_入场起始时间</param>
        /// <param name="inTmEndTm">入场时间范围_入场结束时间</param>
        /// <param name="outDevName">出场设备名称</param>
        /// <param name="outTmBgTm">出场时间范围_出场起始时间</param>
        /// <param name="outTmEndTm">出场时间范围_出场结束时间</param>
        /// <returns>出场照片信息数据集</returns>
        public DataTable GetAddMonCdPersonalTmOutPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string outDevName, DateTime outTmBgTm, DateTime outTmEndTm)
        {
            // Six slots: the two device names and both time ranges, with no extra filters.
            MySqlParameter[] parameters = {
					new MySqlParameter("rinDevName"    ,MySqlDbType.VarChar,10),
                    new MySqlParameter("rinTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("rinTmEndTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routDevName"    ,MySqlDbType.VarChar,10),
                    new MySqlParameter("routTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routTmEndTm"     ,MySqlDbType.DateTime)
            };
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = outDevName;
            parameters[4].Value = outTmBgTm;
            parameters[5].Value = outTmEndTm;
            // Fixed _Li procedure for this shorter overload.
            return DbHelperMySQL.RunProcedure("AddMonCdConsumeInfoPersonalTemp_GetOutPhotoList_Li", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// 获取月卡（个性化版）出场照片信息
        /// </summary>
        /// <param name="inDevName">入场设备名称</param>
        /// <param name="inTmBgTm">入场时间范围_入场起始时间</param>
        /// <param name="inTmEndTm">入场时间范围_入场结束时间</param>
        /// <param name="outDevName">出场设备名称</param>
        /// <param name="outTmBgTm">出场时间范围_出场起始时间</param>
        /// <param name="outTmEndTm">出场时间范围_出场结束时间</param>
        /// <param name="outUserCode">出口操作员</param>
        /// <param name="lan">语言</param>
        /// <returns>出场照片信息数据集</returns>
        public DataTable GetAddMonCdPersonalTmOutPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string outDevName, DateTime outTmBgTm, DateTime outTmEndTm, string outUserCode, String lan)
        {
            // Seven slots, adding the exit operator at index 6 to the shorter overload's layout.
            MySqlParameter[] parameters = {
					new MySqlParameter("rinDevName"    ,MySqlDbType.VarChar,10),
                    new MySqlParameter("rinTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("rinTmEndTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routDevName"    ,MySqlDbType.VarChar,10),
                    new MySqlParameter("routTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routTmEndTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routUserCode"     ,MySqlDbType.VarChar,10)
            };
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = outDevName;
            parameters[4].Value = outTmBgTm;
            parameters[5].Value = outTmEndTm;
            parameters[6].Value = outUserCode;
            // One fixed _TW procedure; this method has no branch, so the same procedure runs for
            // every argument set.
            return DbHelperMySQL.RunProcedure("AddMonCdConsumeInfoPersonalTemp_GetOutPhotoList_TW", parameters, "ds").Tables["ds"];
        }
        #endregion

        #region 临停无牌车出场照片信息
        /// <summary>
        /// 获取临停无牌车出场照片信息
        /// </summary>
        /// <param name="inDevName">入场设备名称</param>
        /// <param name="inTmBgTm">入场时间范围_入场起始时间</param>
        /// <param name="inTmEndTm">入场时间范围_入场结束时间</param>
        /// <param name="outDevName">出场设备名称</param>
        /// <param name="outTmBgTm">出场时间范围_出场起始时间</param>
        /// <param name="outTmEndTm">出场时间范围_出场结束时间</param>
        /// <param name="outUserCode">出口操作员</param>
        /// <param name="addr">查询消费方式(多选)</param>
        /// <param name="userName">查询消费操作员</param>
        /// <param name="carNum">查询消费车牌</param>
        /// <param name="lan">语言</param>
        /// <returns>出场照片信息数据集</returns>
        public DataTable GetNumCdOutPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string outDevName, DateTime outTmBgTm, DateTime outTmEndTm, string outUserCode, string addr, string userName, string carNum, String lan)
        {
            // Ten slots: the seven-slot operator-aware exit layout followed by the multi-select
            // consumption-type filter, the operator name and the plate.
            MySqlParameter[] parameters = {
					new MySqlParameter("rinDevName"    ,MySqlDbType.VarChar,10),
                    new MySqlParameter("rinTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("rinTmEndTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routDevName"    ,MySqlDbType.VarChar,10),
                    new MySqlParameter("routTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routTmEndTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routUserCode"     ,MySqlDbType.VarChar,10),
                    new MySqlParameter("rADdr"          ,MySqlDbType.VarChar,100),
                    new MySqlParameter("ruserName"          ,MySqlDbType.VarChar,20),
                    new MySqlParameter("rcarNo"          ,MySqlDbType.VarChar,20)
            };
            // Indexes 0 to 6 mirror the other operator-aware exit queries; the extra filters start
            // at index 7.
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = outDevName;
            parameters[4].Value = outTmBgTm;
            parameters[5].Value = outTmEndTm;
            parameters[6].Value = outUserCode;
            // addr, userName and carNum fill indexes 7, 8 and 9, so any reordering of these three
            // lines swaps which filter each value lands in.
            parameters[7].Value = addr;
            parameters[8].Value = userName;
            parameters[9].Value = carNum;
            // Only exactly "en" selects the English procedure; null and other culture strings fall
            // to the _TW branch.
            if (lan == "en")
            {
        
              // English branch, with the same ten parameter values as the other branch.
              return DbHelperMySQL.RunProcedure("NumCdOutPhotoInfoTemp_GetList_Tao_EN", parameters, "ds").Tables["ds"];
            }

            else
            {
                // Default branch for every language value other than "en".
                return DbHelperMySQL.RunProcedure("NumCdOutPhotoInfoTemp_GetList_TW", parameters, "ds").Tables["ds"];
            }
            
        }
        /// <summary>
        /// 获取临停无牌车入场照片信息
        /// </summary>
        /// <param name="inDevName">入场设备名称</param>
        /// <param name="inTmBgTm">入场时间范围_入场起始时间</param>
        /// <param name="inTmEndTm">入场时间范围_入场结束时间</param>
        /// <param name="inCarNo">车牌号</param>
        /// <param name="addr">查询消费方式(多选)</param>
        /// <param name="userName">查询消费操作员</param>
        /// <param name="lan">语言</param>
        /// <returns>入场照片信息数据集</returns>
        public DataTable GetNumCdInPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string inCarNo, string addr, string userName, String lan)
        {
            // Six slots, the same layout as the monthly-card entry query at the top of the class.
            MySqlParameter[] parameters = {
					new MySqlParameter("rinDevName"    ,MySqlDbType.VarChar,10),
                    new MySqlParameter("rinTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("rinTmEndTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("rinCarNo"       ,MySqlDbType.VarChar,20),
                    new MySqlParameter("rADdr"          ,MySqlDbType.VarChar,100),
                    new MySqlParameter("ruserName"          ,MySqlDbType.VarChar,20)
            };
            // Index 0 device, 1 and 2 entry range, 3 plate, 4 consumption-type filter, 5 operator.
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = inCarNo;
            parameters[4].Value = addr;
            parameters[5].Value = userName;
            // A single procedure with no language or tag branch.
            return DbHelperMySQL.RunProcedure("NumCdInPhotoInfoTemp_GetList_TW", parameters, "ds").Tables["ds"];
        }
        #endregion

        #region VIP车辆入场/出场照片信息
        /// <summary>
        /// 获取VIP车辆入场照片信息
        /// </summary>
        /// <param name="inDevName">入场设备名称</param>
        /// <param name="inTmBgTm">入场时间范围_入场起始时间</param>
        /// <param name="inTmEndTm">入场时间范围_入场结束时间</param>
        /// <param name="userName">查询消费操作员</param>
        /// <returns>入场照片信息数据集</returns>
        public DataTable GetVIPCdInPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string userName)
        {
            // Four slots: device, entry range and operator name; there is no plate filter here.
            MySqlParameter[] parameters = {
					new MySqlParameter("rinDevName"    ,MySqlDbType.VarChar,10),
                    new MySqlParameter("rinTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("rinTmEndTm"     ,MySqlDbType.DateTime),
                     new MySqlParameter("ruserName"          ,MySqlDbType.VarChar,20)
            };
            // userName goes to slot 3, which is declared as ruserName.
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = userName;
            // Fixed procedure for every call.
            return DbHelperMySQL.RunProcedure("VIPCdInPhotoInfoTemp_GetList_Tao", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// 获取VIP车辆出场照片信息
        /// </summary>
        /// <param name="inDevName">入场设备名称</param>
        /// <param name="inTmBgTm">入场时间范围_入场起始时间</param>
        /// <param name="inTmEndTm">入场时间范围_入场结束时间</param>
        /// <param name="outDevName">出场设备名称</param>
        /// <param name="outTmBgTm">出场时间范围_出场起始时间</param>
        /// <param name="outTmEndTm">出场时间范围_出场结束时间</param>
        /// <param name="outUserCode">出口操作员</param>
        /// <param name="userName">查询消费操作员</param>
        /// <returns>出场照片信息数据集</returns>
        public DataTable GetVIPCdOutPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string outDevName, DateTime outTmBgTm, DateTime outTmEndTm, string outUserCode, string userName)
        {
            // Eight slots: the operator-aware exit layout plus the operator name at index 7.
            MySqlParameter[] parameters = {
					new MySqlParameter("rinDevName"    ,MySqlDbType.VarChar,10),
                    new MySqlParameter("rinTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("rinTmEndTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routDevName"    ,MySqlDbType.VarChar,10),
                    new MySqlParameter("routTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routTmEndTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routUserCode"     ,MySqlDbType.VarChar,10),
                    new MySqlParameter("ruserName"          ,MySqlDbType.VarChar,20)
            };
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = outDevName;
            parameters[4].Value = outTmBgTm;
            parameters[5].Value = outTmEndTm;
            parameters[6].Value = outUserCode;
            // userName is the last slot, index 7, matching the array length of 8.
            parameters[7].Value = userName;
            // Fixed procedure; no language handling in this method.
            return DbHelperMySQL.RunProcedure("VIPCdOutPhotoInfoTemp_GetList_Tao", parameters, "ds").Tables["ds"];
        }

        #endregion

        #region 市民车辆入场/出场照片信息
        /// <summary>
        /// 获取市民车辆入场照片信息
        /// </summary>
        /// <param name="inDevName">入场设备名称</param>
        /// <param name="inTmBgTm">入场时间范围_入场起始时间</param>
        /// <param name="inTmEndTm">入场时间范围_入场结束时间</param>
        /// <param name="inCarNo">车牌</param>
        /// <param name="lan">语言</param>
        /// <returns>入场照片信息数据集</returns>
        public DataTable GetCitizenInPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string inCarNo, String lan)
        {
            // Four slots: device, entry range and plate.
            MySqlParameter[] parameters = {      
					new MySqlParameter("rinDevName"    ,MySqlDbType.VarChar,10),
                    new MySqlParameter("rinTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("rinTmEndTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("rinCarNo"     ,MySqlDbType.VarChar,20)
          
            };
            // Slots are filled in declaration order, with the plate at index 3.
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = inCarNo;
            // One fixed procedure regardless of arguments.
            return DbHelperMySQL.RunProcedure("CitizenCdInPhotoInfoTemp_GetList_Ma", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// 获取市民车辆出场照片信息
        /// </summary>
        /// <param name="inDevName">入场设备名称</param>
        /// <param name="inTmBgTm">入场时间范围_入场起始时间</param>
        /// <param name="inTmEndTm">入场时间范围_入场结束时间</param>
        /// <param name="outDevName">出场设备名称</param>
        /// <param name="outTmBgTm">出场时间范围_出场起始时间</param>
        /// <param name="outTmEndTm">出场时间范围_出场结束时间</param>
        /// <param name="outUserCode">出口操作员</param>
        /// <param name="lan">语言</param>
        /// <returns>出场照片信息数据集</returns>
        public DataTable GetCitizenOutPhoeoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string outDevName, DateTime outTmBgTm, DateTime outTmEndTm, string outUserCode, String lan)
        {
            // Seven slots, with the exit operator at index 6.
            MySqlParameter[] parameters = {
					new MySqlParameter("rinDevName"    ,MySqlDbType.VarChar,10),
                    new MySqlParameter("rinTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("rinTmEndTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routDevName"    ,MySqlDbType.VarChar,10),
                    new MySqlParameter("routTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routTmEndTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routUserCode"     ,MySqlDbType.VarChar,10)
            };
            // Standard order: devices and ranges at 0 to 5, operator code at 6.
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = outDevName;
            parameters[4].Value = outTmBgTm;
            parameters[5].Value = outTmEndTm;
            parameters[6].Value = outUserCode;
            // Fixed procedure; the _Ma suffix pairs it with the citizen entry query above.
            return DbHelperMySQL.RunProcedure("CitizenCdOutPhotoInfoTemp_GetList_Ma", parameters, "ds").Tables["ds"];
        }
        #endregion

        #region 场内租卡入场/出场照片信息
        /// <summary>
        /// 获取场内租卡入场照片信息
        /// </summary>
        /// <param name="inDevName">入场设备名称</param>
        /// <param name="inTmBgTm">入场时间范围_入场起始时间</param>
        /// <param name="inTmEndTm">入场时间范围_入场结束时间</param>
        /// <param name="inCarNo">车牌号</param>
        /// <returns>入场照片信息数据集</returns>
        public DataTable GetRentCdInPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string inCarNo)
        {
            // Four slots: device, entry range and plate.
            MySqlParameter[] parameters = {
					new MySqlParameter("rinDevName"    ,MySqlDbType.VarChar,10),
                    new MySqlParameter("rinTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("rinTmEndTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("rinCarNo"       ,MySqlDbType.VarChar,20)
            };
            // Plate at index 3, the same as the other four-slot entry queries.
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = inCarNo;
            // Shares the TmpCdInPhotoInfoTemp prefix with the temporary-parking queries but uses
            // its own RentCd procedure, so rental-card rows do not come through
            // GetTmpCdInPhotoInfo's tag branches.
            return DbHelperMySQL.RunProcedure("TmpCdInPhotoInfoTemp_GetList_RentCd_Tao", parameters, "ds").Tables["ds"];
        }
        /// <summary>
        /// 获取场内租卡出场照片信息
        /// </summary>
        /// <param name="inDevName">入场设备名称</param>
        /// <param name="inTmBgTm">入场时间范围_入场起始时间</param>
        /// <param name="inTmEndTm">入场时间范围_入场结束时间</param>
        /// <param name="outDevName">出场设备名称</param>
        /// <param name="outTmBgTm">出场时间范围_出场起始时间</param>
        /// <param name="outTmEndTm">出场时间范围_出场结束时间</param>
        /// <param name="outUserCode">出口操作员</param>
        /// <returns>出场照片信息数据集</returns>
        public DataTable GetRentCdOutPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string outDevName, DateTime outTmBgTm, DateTime outTmEndTm, string outUserCode)
        {
            // Seven slots with the exit operator last.
            MySqlParameter[] parameters = {
					new MySqlParameter("rinDevName"    ,MySqlDbType.VarChar,10),
                    new MySqlParameter("rinTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("rinTmEndTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routDevName"    ,MySqlDbType.VarChar,10),
                    new MySqlParameter("routTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routTmEndTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routUserCode"     ,MySqlDbType.VarChar,10)
            };
            // Devices and ranges at 0 to 5, operator code at 6.
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = outDevName;
            parameters[4].Value = outTmBgTm;
            parameters[5].Value = outTmEndTm;
            parameters[6].Value = outUserCode;
            // Fixed RentCd exit procedure with no language branch.
            return DbHelperMySQL.RunProcedure("TmpCdOutPhotoInfoTemp_GetList_RentCd_Tao", parameters, "ds").Tables["ds"];
        }
        #endregion

        #region 欠费记录信息
        /// <summary>
        /// 获取欠费记录信息
        /// </summary>
        /// <param name="inTmBgn">入场时间范围_入场起始时间</param>
        /// <param name="inTmEnd">入场时间范围_入场结束时间</param>
        /// <param name="outTmBgn">出场时间范围_出场起始时间</param>
        /// <param name="outTmEnd">出场时间范围_出场结束时间</param>
        /// <param name="userCode">操作人</param>
        /// <param name="languageName">语言名称</param>
        /// <returns>欠费记录信息数据集</returns>
        public DataTable GetErrorPayInfo(DateTime inTmBgn, DateTime inTmEnd, DateTime outTmBgn, DateTime outTmEnd, string userCode, String languageName)
        {
            // Six slots with no device names: entry range, exit range, operator code and language.
            MySqlParameter[] parameters = {
					new MySqlParameter("rinTmBgTm"    ,MySqlDbType.DateTime),
                    new MySqlParameter("rinTmEndTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routTmBgn"     ,MySqlDbType.DateTime),
                    new MySqlParameter("routTmEnd"     ,MySqlDbType.DateTime),
                    new MySqlParameter("ruserCode"     ,MySqlDbType.VarChar,20),
                    new MySqlParameter("rlanguageName"     ,MySqlDbType.VarChar,20)
            };
            // Indexes 0 and 1 hold the entry range and 2 and 3 the exit range, matching the order
            // of the method's arguments.
            parameters[0].Value = inTmBgn;
            parameters[1].Value = inTmEnd;
            parameters[2].Value = outTmBgn;
            parameters[3].Value = outTmEnd;
            parameters[4].Value = userCode;
            // Language is sent as a parameter value rather than choosing the procedure, so the
            // procedure itself decides how to use it.
            parameters[5].Value = languageName;
            // Returns only the "ds" table, which is null if the returned set has no table of that
            // name.
            return DbHelperMySQL.RunProcedure("AddMonToTmpDealTemp_GetList_ErrorPay_Tao", parameters, "ds").Tables["ds"];
        }
        #endregion

        #region 根据车牌查询进出状态[有牌车使用]
        /// <summary>
        /// 根据车牌查询进出状态[有牌车使用]
        /// </summary>
        /// <param name="carNo">车牌</param>
        /// <param name="parkId">车场ID</param>
        /// <param name="lan">默认简体中文 en-US  zh-TW 繁体中文</param>
        /// <returns>进出车辆状态数据集</returns>
        public DataSet GetInOutListByPlate(string carNo, string parkId, String lan)
        {
            // Slot order is car, language, park, which differs from the method's argument order of
            // car, park, language.
            MySqlParameter[] parameters = {
					new MySqlParameter("rcarNo"          ,MySqlDbType.VarChar,20),
                    new MySqlParameter("rlanguageName"          ,MySqlDbType.VarChar,20),
                    new MySqlParameter("rparkId"          ,MySqlDbType.VarChar,20)
            };
            parameters[0].Value = carNo;
            // lan goes to index 1 and parkId to index 2; swapping these lines would send the park
            // ID as the language without any error.
            parameters[1].Value = lan;
            parameters[2].Value = parkId;
            // Returns the whole DataSet rather than one table, unlike most of the photo queries.
            return DbHelperMySQL.RunProcedure("TmpCdInOutInfoTemp_GetStateByPlateByParkID_Tao", parameters, "ds");

        }
        /// <summary>
        /// 根据车牌查询进出状态[临时表和实时表车辆显示次序]
        /// </summary>
        /// <param name="carNo">车牌</param>
        /// <param name="orderId">订单ID</param>
        /// <param name="lan">默认简体中文 en-US  zh-TW 繁体中文</param>
        /// <returns>进出车辆状态数据集</returns>
        public DataSet GetOtherPlateInfoByPlate(string carNo, string orderId, String lan)
        {
            // Three slots: plate, order ID declared at size 50, and language.
            MySqlParameter[] parameters = {
					new MySqlParameter("rcarNo"          ,MySqlDbType.VarChar,20),
                    new MySqlParameter("rorderId"          ,MySqlDbType.VarChar,50),
                    new MySqlParameter("rlanguageName"          ,MySqlDbType.VarChar,20)
            };
            // Here the argument order matches the slot order: car, order, language.
            parameters[0].Value = carNo;
            parameters[1].Value = orderId;
            parameters[2].Value = lan;
            // Whole DataSet returned, the same as the other plate-state lookup.
            return DbHelperMySQL.RunProcedure("TmpCdInOutInfoTemp_GetOtherPlateInfoByPlate_Tao", parameters, "ds");
        }
        #endregion


        #region [功能]：车场后台-实时数据：进/出/停 照片时时统计

        /// <summary>
        /// [功能]：车场后台-实时数据：进/出/停 照片时时统计
        /// </summary>
        /// <returns></returns>
        public DataSet GetTmpCdInOutPhotoInfo_ListContainOut(string inDevName, DateTime? inTmBgTm, DateTime? inTmEndTm, string inCarNo, int tag, int tagPlate,
            int pageIndex, int pageSize, string lan, string ParkID = "")
        {
            // Ten slots. The device slot is declared at size 20 here, and tag and tagPlate come
            // after the paging and language slots, a different order from
            // GetTmpCdInPhotoInfo_ListByPage.
            MySqlParameter[] parameters = {
					new MySqlParameter("rinDevName"    ,MySqlDbType.VarChar,20),
                    new MySqlParameter("rinTmBgTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("rinTmEndTm"     ,MySqlDbType.DateTime),
                    new MySqlParameter("rinCarNo"       ,MySqlDbType.VarChar,20),

                    new MySqlParameter("rPageIndex"       ,MySqlDbType.Int32),
                    new MySqlParameter("rPageSize"       ,MySqlDbType.Int32),
                    new MySqlParameter("rlan"       ,MySqlDbType.VarChar,20),
                    
                    new MySqlParameter("rtag"                   ,MySqlDbType.Int32)	,
                    new MySqlParameter("rtagPlate"                   ,MySqlDbType.Int32)	,
                    new MySqlParameter("rParkID"                   ,MySqlDbType.VarChar ,20)	

            };
            // The post-increment counter fills slots in declaration order; the gaps between
            // assignment groups below follow the grouping in the array.
            int index = 0;
            parameters[index++].Value = inDevName;
            parameters[index++].Value = inTmBgTm;
            parameters[index++].Value = inTmEndTm;
            parameters[index++].Value = inCarNo;

            // Paging slots sit at indexes 4 and 5, directly after the plate.
            parameters[index++].Value = pageIndex;
            parameters[index++].Value = pageSize;
            parameters[index++].Value = lan;
            
            // tag and tagPlate take indexes 7 and 8, after the language slot at 6, unlike the
            // paged entry query, where they come before paging.
            parameters[index++].Value = tag;
            parameters[index++].Value = tagPlate;
            // ParkID is the tenth assignment, so index ends at 10, equal to the array length.
            parameters[index++].Value = ParkID;
           
            // Returns the procedure's DataSet unchanged, leaving the caller to pick out its
            // tables.
            return DbHelperMySQL.RunProcedure("GetTmpCdInPhotoInfo_ListContainOutByPage_C_Tao", parameters, "ds");
        }

        #endregion
    }
}
