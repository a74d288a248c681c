/*
 * Counts tickets for a day-end period: gate openings, and tickets in, out, not out, free and paid.
 * It then holds Num and Pay integer pairs for buckets named Half, One through Ten, El, Tw and
 * MoreDay, bounded by DealBgnTm and DealEndTm.
 */
using System;

namespace PMS.Model.parkCharges
{
    /// <summary>
    /// 日结临时票统计 (DayTckInfo)
    /// </summary>
    public class DayTckInfo
    {
        public int opengate { get; set; }
        public int tckInNum { get; set; }
        public int tckOutNum { get; set; }
        public int tckNoOutNum { get; set; }
        public int tckFreeNum { get; set; }
        public int tckPayNum { get; set; }
        public int HalfTckNum { get; set; }
        /// <summary>
        /// The Pay fields are ints, not decimals, so they hold only whole values.
        /// </summary>
        public int HalfTckPay { get; set; }
        public int OneTckNum { get; set; }
        public int OneTckPay { get; set; }
        public int TwoTckNum { get; set; }
        public int TwoTckPay { get; set; }
        public int ThreeTckNum { get; set; }
        public int ThreeTckPay { get; set; }
        public int FourTckNum { get; set; }
        public int FourTckPay { get; set; }
        public int FiveTckNum { get; set; }
        public int FiveTckPay { get; set; }
        public int SixTckNum { get; set; }
        public int SixTckPay { get; set; }
        public int SevenTckNum { get; set; }
        public int SevenTckPay { get; set; }
        public int EghitTckNum { get; set; }
        public int EghitTckPay { get; set; }
        public int NineTckNum { get; set; }
        public int NineTckPay { get; set; }
        public int TenTckNum { get; set; }
        public int TenTckPay { get; set; }
        public int ElTckNum { get; set; }
        public int ElTckPay { get; set; }
        public int TwTckNum { get; set; }
        public int TwTckPay { get; set; }
        /// <summary>
        /// MoreDayTckDays gives the last bucket a third field; nothing here checks that tckInNum
        /// equals tckOutNum plus tckNoOutNum.
        /// </summary>
        public int MoreDayTckNum { get; set; }
        public int MoreDayTckPay { get; set; }
        public int MoreDayTckDays { get; set; }
        public DateTime DealBgnTm { get; set; }
        public DateTime DealEndTm { get; set; }
    }
}
