/*
 * Wraps a park id and an array of AddMonToTmpDealTemp entries as one push payload.
 */
using System;

namespace PMS.Model.PushInfo
{
    /// <summary>
    /// 推送:昨日缴费记录 (AddMonToTmpDealTemp)
    /// </summary>
    public class PushInfo_AddMonToTmpDealTemp
    {
        public string parkingId { get; set; }
        public AddMonToTmpDealTemp[] list { get; set; }
    }
}
