/*
 * Declares one lookup that returns a PMS.Model.parkCharges.TmpCdInOutInfoTemp for a serial-number
 * string.
 */
using System;

namespace IDAL.parkCharges
{
    /// <summary>
    /// 接口层MonCdInOutInfoTemp
    /// </summary>
    public interface IMonCdInOutInfoTemp
    {
        PMS.Model.parkCharges.TmpCdInOutInfoTemp GetModelBySerialNumAsTmp(string serialNum);
    }
}
