using System;

namespace PMS.Model.PushInfo
{
    /// <summary>
    /// 待推送明细 (pushinfodetail_welrero)
    /// </summary>
    public class PushInfoDetail
    {
        public int id { get; set; }
    }
}
