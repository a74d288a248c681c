using System;

namespace IDAL.parkCharges
{
    /// <summary>
    /// 接口层PcVideoDevDetailViewYS
    /// </summary>
    public interface IPcVideoDevDetailViewYS
    {
    }
}
