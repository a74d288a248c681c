using System;

namespace IDAL.businessSetting
{
    /// <summary>
    /// 接口层TradeCompany
    /// </summary>
    public interface ITradeCompanySqlHandle
    {
    }
}
