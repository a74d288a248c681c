using System;

namespace IDAL.businessSetting
{
    /// <summary>
    /// 接口层TradeCompanyAddMonTemp
    /// </summary>
    public interface ITradeCompanyAddMonTempSqlHandle
    {
    }
}
