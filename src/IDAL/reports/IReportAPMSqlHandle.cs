using System;

namespace IDAL.reports
{
    /// <summary>
    /// 接口层 ReportAPMSqlHandle (自助缴费机报表)
    /// </summary>
    public interface IReportAPMSqlHandle
    {
    }
}
