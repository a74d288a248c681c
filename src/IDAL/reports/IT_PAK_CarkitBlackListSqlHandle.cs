using System;

namespace IDAL.reports
{
    /// <summary>
    /// 接口层T_PAK_CarkitBlackList
    /// </summary>
    public interface IT_PAK_CarkitBlackListSqlHandle
    {
    }
}
