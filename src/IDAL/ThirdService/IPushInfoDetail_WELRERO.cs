using System;

namespace IDAL.ThirdService
{
    /// <summary>
    /// 接口层待推送明细 pushinfodetail_welrero
    /// </summary>
    public interface IPushInfoDetail_WELRERO
    {
    }
}
