using System;

namespace IDAL.parkCharges
{
    /// <summary>
    /// 接口层NumCdInOutInAreaInfoTempSqlHandle
    /// </summary>
    public interface INumCdInOutInAreaInfoTempSqlHandle
    {
    }
}
