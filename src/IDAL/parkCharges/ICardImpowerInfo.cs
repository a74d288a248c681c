using System;

namespace IDAL.parkCharges
{
    /// <summary>
    /// 接口层CardImpowerInfo
    /// </summary>
    public interface ICardImpowerInfo
    {
    }
}
