using System;

namespace IDAL.parkCharges
{
    /// <summary>
    /// 接口层MonCdAddMonInfoTempSqlHandle
    /// </summary>
    public interface IMonCdAddMonInfoTempSqlHandle
    {
    }
}
