using System;

namespace IDAL.parkCharges
{
    /// <summary>
    /// 接口层CardImpowerInfoNew
    /// </summary>
    public interface ICardImpowerInfoNew
    {
    }
}
