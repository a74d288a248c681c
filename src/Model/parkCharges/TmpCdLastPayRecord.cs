/*
 * Holds a last-payment lookup result as five strings; PayTm and TmSum are strings too, so no time
 * or number parsing happens here.
 */
using System;

namespace PMS.Model.parkCharges
{
    /// <summary>
    /// 临时车最后一次支付记录 (TmpCdLastPayRecord_GetModel_Tao)
    /// </summary>
    public class TmpCdLastPayRecord
    {
        public string CarNo { get; set; }
        public string PayTm { get; set; }
        public string Remark { get; set; }
        public string TmSum { get; set; }
        public string AddmonId { get; set; }
    }
}
