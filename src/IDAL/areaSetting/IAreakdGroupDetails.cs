using System;

namespace IDAL.areaSetting
{
    /// <summary>
    /// 接口层区域组明细
    /// </summary>
    public interface IAreakdGroupDetails
    {
    }
}
