using System;

namespace IDAL.parkCharges
{
    /// <summary>
    /// 接口层NumCdPassbackInOutInfoTempSqlHandle
    /// </summary>
    public interface INumCdPassbackInOutInfoTempSqlHandle
    {
    }
}
