using System;

namespace PMS.Model.businessSetting
{
    /// <summary>
    /// 车牌对应车辆类型
    /// </summary>
    public class LicensePlate
    {
    }
}
