using System;

namespace IDAL.hardwareSetting
{
    /// <summary>
    /// 接口层 ControlCardSqlHandle (LED控制卡)
    /// </summary>
    public interface IControlCardSqlHandle
    {
    }
}
