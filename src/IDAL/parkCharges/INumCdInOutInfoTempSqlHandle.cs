using System;

namespace IDAL.parkCharges
{
    /// <summary>
    /// 接口层NumCdInOutInfoTempSqlHandle
    /// </summary>
    public interface INumCdInOutInfoTempSqlHandle
    {
    }
}
