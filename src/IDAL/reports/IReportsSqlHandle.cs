using System;

namespace IDAL.reports
{
    /// <summary>
    /// 接口层 ReportsSqlHandle (财务统计)
    /// </summary>
    public interface IReportsSqlHandle
    {
    }
}
