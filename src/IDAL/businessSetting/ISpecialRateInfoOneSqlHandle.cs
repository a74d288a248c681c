using System;

namespace IDAL.businessSetting
{
    /// <summary>
    /// 接口层SpecialRateInfoOne
    /// </summary>
    public interface ISpecialRateInfoOneSqlHandle
    {
    }
}
