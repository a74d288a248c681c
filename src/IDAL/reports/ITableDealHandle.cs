using System;

namespace IDAL.reports
{
    /// <summary>
    /// 接口层 TableDealHandle (表格处理)
    /// </summary>
    public interface ITableDealHandle
    {
    }
}
