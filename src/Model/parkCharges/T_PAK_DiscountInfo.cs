/*
 * Holds one discount header as plain properties. ValidityStartTm and ValidityEndTm are
 * non-nullable DateTime, and nothing here checks that the start comes first. DealTag is the only
 * int; ids such as TypeID, UserID and merchant_id are strings.
 */
using System;

namespace PMS.Model.parkCharges
{
    /// <summary>
    /// 优惠信息 T_PAK_DiscountInfo (discount header, from the cloud)
    /// </summary>
    public class T_PAK_DiscountInfo
    {
        public string T_PAK_DiscountInfoID { get; set; }
        public string Remark { get; set; }
        public DateTime MTime { get; set; }
        public string merchant_id { get; set; }
        public string AddMsg1 { get; set; }
        public string AddMsg2 { get; set; }
        public string AddMsg3 { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string SerialNum { get; set; }
        public string TypeID { get; set; }
        public string UserID { get; set; }
        public DateTime ValidityStartTm { get; set; }
        public DateTime ValidityEndTm { get; set; }
        public int DealTag { get; set; }
    }
}
