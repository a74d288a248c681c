using System;

namespace IDAL.businessSetting
{
    /// <summary>
    /// 接口层ATmWork
    /// </summary>
    public interface IATmWorkSqlHandle
    {
    }
}
