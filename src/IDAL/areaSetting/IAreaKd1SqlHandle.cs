using System;

namespace IDAL.areaSetting
{
    /// <summary>
    /// 接口层一级区域 AreaKd1
    /// </summary>
    public interface IAreaKd1SqlHandle
    {
    }
}
