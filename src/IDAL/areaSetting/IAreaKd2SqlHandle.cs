using System;

namespace IDAL.areaSetting
{
    /// <summary>
    /// 接口层二级区域 AreaKd2
    /// </summary>
    public interface IAreaKd2SqlHandle
    {
    }
}
