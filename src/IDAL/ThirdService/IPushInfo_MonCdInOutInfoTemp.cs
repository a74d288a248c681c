using System;

namespace IDAL.ThirdService
{
    /// <summary>
    /// 接口层推送:月卡进出记录
    /// </summary>
    public interface IPushInfo_MonCdInOutInfoTemp
    {
    }
}
