using System;
using System.Data;
using PMS.Model.businessSetting;

namespace IDAL.businessSetting
{
    /// <summary>
    /// 接口层CouponBscInfo
    /// </summary>
    public interface ICouponBscInfo
    {
        /// <summary>
        /// 得到最大ID
        /// </summary>
        int GetMaxId();
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        bool Exists(int id);
        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(PMS.Model.businessSetting.CouponBscInfo model);
        /// <summary>
        /// 更新一条数据
        /// </summary>
        int Update(PMS.Model.businessSetting.CouponBscInfo model);
        /// <summary>
        /// 删除一条数据
        /// </summary>
        int Delete(int id);
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        PMS.Model.businessSetting.CouponBscInfo GetModel(int id);
        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataSet GetListByParkID(string ParkID);
        /// <summary>
        /// 获取所有数据列表
        /// </summary>
        DataSet GetList();
        /// <summary>
        /// 不分页获取数据列表
        /// </summary>
        DataSet GetDistinctList();
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        bool Exists(string name);
        /// <summary>
        ///  获取修改记录
        /// </summary>
        bool Exist(string name, int id);
        /// <summary>
        /// 获取可用优惠券
        /// </summary>
        DataSet GetDiscountList(int isUsed, DateTime timeS, DateTime timeE, string type, int page, int pageSize);
        /// <summary>
        /// 获取优惠券使用情况
        /// </summary>
        int GetuseState(int id);
        /// <summary>
        /// 根据名字获取优惠券代码
        /// </summary>
        string GetCodeByName(string name);
        /// <summary>
        /// 根据名字获取优惠券代码
        /// </summary>
        PMS.Model.businessSetting.CouponBscInfo GetModelByname(string name);
        /// <summary>
        /// 插入优惠券发放表
        /// </summary>
        int AddDiscount(PMS.Model.businessSetting.DiscountInfo model);
        /// <summary>
        /// 删除优惠券发放表
        /// </summary>
        /// <param name="rateid"></param>
        /// <returns></returns>
        bool DeleteDiscount(int rateid);
        /// <summary>
        /// 通过优惠券名字获取优惠券信息
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        DataSet GetListbyname(string name);
        /// <summary>
        /// 系统启动时初始化时间
        /// </summary>
        /// <returns></returns>
        int ResetSmtm();
        /// <summary>
        /// 根据优惠券单号获取信息
        /// </summary>
        /// <param name="DiscountNumber"></param>
        /// <returns></returns>
        PMS.Model.businessSetting.DiscountInfo GetDiscountModel(string DiscountNumber);
        /// <summary>
        /// 判断优惠券是否被使用或领取
        /// </summary>
        /// <param name="DiscountNumber"></param>
        /// <param name="Plate"></param>
        /// <returns></returns>
        int UpdateDiscount(string DiscountNumber, string Plate);
        /// <summary>
        /// 延续优惠券时效
        /// </summary>
        /// <param name="number"></param>
        /// <param name="smtm"></param>
        /// <returns></returns>
        int UpdateSmTm(string number, int smtm);
        /// <summary>
        /// 判断该打印方式是否有优惠券
        /// </summary>
        bool ExistPrint(int id);
    }
}
