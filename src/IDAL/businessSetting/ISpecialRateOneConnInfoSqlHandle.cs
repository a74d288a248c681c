using System;

namespace IDAL.businessSetting
{
    /// <summary>
    /// 接口层SpecialRateOneConnInfo
    /// </summary>
    public interface ISpecialRateOneConnInfoSqlHandle
    {
    }
}
