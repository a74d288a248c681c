using System;

namespace IDAL.parkCharges
{
    /// <summary>
    /// 接口层AddMonCdConsumeInfoPersonalTemp
    /// </summary>
    public interface IAddMonCdConsumeInfoPersonalTemp
    {
    }
}
