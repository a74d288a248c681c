using System;

namespace IDAL.businessSetting
{
    /// <summary>
    /// 接口层TradeCompanyDiscountReel
    /// </summary>
    public interface ITradeCompanyDiscountReelSqlHandle
    {
    }
}
