using System;

namespace IDAL.reports
{
    /// <summary>
    /// 接口层 ReportSqlHandle (交易报表)
    /// </summary>
    public interface IReportSqlHandle
    {
    }
}
