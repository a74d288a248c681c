using System;

namespace IDAL.hardwareSetting
{
    /// <summary>
    /// 接口层 ChCtrlInfoSqlHandle (设备开闸时间表)
    /// </summary>
    public interface IChCtrlInfoSqlHandle
    {
    }
}
