using System;

namespace IDAL.reports
{
    /// <summary>
    /// 接口层 ReportSummarySqlHandle (汇总报表)
    /// </summary>
    public interface IReportSummarySqlHandle
    {
    }
}
