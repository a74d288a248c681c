using System;

namespace IDAL.areaSetting
{
    /// <summary>
    /// 接口层区域组 areakdgroup
    /// </summary>
    public interface IAreakdGroup
    {
    }
}
