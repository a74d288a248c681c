using System;

namespace IDAL.parkCharges
{
    /// <summary>
    /// 接口层Catc_t_collector_operationLog
    /// </summary>
    public interface ICatc_t_collector_operationLog
    {
    }
}
