using System;

namespace PMS.Model.parkCharges
{
    /// <summary>
    /// 卡授权信息 CardImpowerInfo (card authorisation)
    /// </summary>
    public class CardImpowerInfo
    {
        /// <summary>
        /// Carries one card authorisation: operation and card type as text, the card code,
        /// check-in, check-out and expected times, a day count, a room and remarks.
        /// </summary>
        public string OpreateType { get; set; }
        public string CardType { get; set; }
        public string CardCode { get; set; }
        public DateTime CheckInTm { get; set; }
        public DateTime CheckOutTm { get; set; }
        /// <summary>
        /// CheckDays is stored separately and is not derived from the two times.
        /// </summary>
        public int CheckDays { get; set; }
        public string AddMsg { get; set; }
        public int id { get; set; }
        public DateTime ExpectTm { get; set; }
        public string Remark { get; set; }
        public string RoomNo { get; set; }
    }
}
