using System;

namespace IDAL.businessSetting
{
    /// <summary>
    /// 接口层MonCdLimitTmInfo
    /// </summary>
    public interface IMonCdLimitTmInfo
    {
    }
}
