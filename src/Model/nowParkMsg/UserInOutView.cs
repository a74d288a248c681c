/*
 * Carries search filters for resident card in/out queries: text fields to match, paired begin and
 * end DateTime bounds for several time ranges, a StartIndex and EndIndex, and a Balance flag.
 */
using System;

namespace PMS.Model.nowParkMsg
{
    /// <summary>
    /// 住户卡出入查询条件 (用户出入视图)
    /// </summary>
    public class UserInOutView
    {
        public string CarNo { get; set; }
        public string RoomNo { get; set; }
        public string CardType { get; set; }
        public string OpreateUser { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string InDevAdd { get; set; }
        public string OutDevAdd { get; set; }
        public string OutUserCode { get; set; }
        public string Remark { get; set; }
        public string MakeCardUser { get; set; }
        public string CheckIn { get; set; }
        public string CheckOut { get; set; }
        public string Checkdelay { get; set; }
        /// <summary>
        /// Each DateTime pair is a range; unset bounds stay DateTime.MinValue, so a consumer cannot
        /// tell an unset bound from that value without extra checks.
        /// </summary>
        public DateTime UserStInTm { get; set; }
        public DateTime UserEndInTm { get; set; }
        public DateTime CarStInTm { get; set; }
        public DateTime CarEndInTm { get; set; }
        public DateTime CarStOutTm { get; set; }
        public DateTime CarEndOutTm { get; set; }
        public DateTime UserCheckOutTmBgn { get; set; }
        public DateTime UserCheckOutTmEnd { get; set; }
        public DateTime MakeCardTmBgn { get; set; }
        public DateTime MakeCardTmEnd { get; set; }
        public DateTime MonBgnTmBgn { get; set; }
        public DateTime MonBgnTmEnd { get; set; }
        public DateTime MonEndTmBgn { get; set; }
        public DateTime MonEndTmEnd { get; set; }
        /// <summary>
        /// Both default to zero, and nothing here checks that EndIndex is not below StartIndex.
        /// </summary>
        public int StartIndex { get; set; }
        public int EndIndex { get; set; }
        public bool Balance { get; set; }
    }
}
