using System;

namespace IDAL.parkCharges
{
    /// <summary>
    /// 接口层NumCdAddMonInfoTempSqlHandle
    /// </summary>
    public interface INumCdAddMonInfoTempSqlHandle
    {
    }
}
