using System;

namespace IDAL.businessSetting
{
    /// <summary>
    /// 接口层LicensePlate
    /// </summary>
    public interface ILicensePlateSqlHandle
    {
    }
}
