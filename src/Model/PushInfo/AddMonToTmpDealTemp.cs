/*
 * One payment entry inside PushInfo_AddMonToTmpDealTemp.list; its fee fields are ints, unlike the
 * decimal amounts in the other push models.
 */
using System;

namespace PMS.Model.PushInfo
{
    /// <summary>
    /// 推送:一条缴费记录
    /// </summary>
    public class AddMonToTmpDealTemp
    {
        public string carNo { get; set; }
        public string recordId { get; set; }
        public int fullFee { get; set; }
        public int payFee { get; set; }
        public string payTime { get; set; }
        public int payType { get; set; }
        public int payReason { get; set; }
    }
}
