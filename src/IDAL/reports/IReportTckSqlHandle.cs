using System;

namespace IDAL.reports
{
    /// <summary>
    /// 接口层 ReportTckSqlHandle (票务报表)
    /// </summary>
    public interface IReportTckSqlHandle
    {
    }
}
