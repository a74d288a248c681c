/*
 * Summarises one user's shift handover, grouped by the name prefixes tck, tmpCd, monCd, addMonCd,
 * numCd, VIPCd, cityCd and room. Each group holds deal counts, park time and should/real money
 * figures, alongside the workstation, park and shift times. Every figure is stored as given, and
 * no property totals another, so any sums come from whatever fills the object.
 */
using System;

namespace PMS.Model.parkCharges
{
    /// <summary>
    /// 交班信息 (ChgeUserInfo)
    /// </summary>
    public class ChgeUserInfo
    {
        public DateTime loginTm { get; set; }
        public string userCode { get; set; }
        /// <summary>
        /// The login time appears twice, as a DateTime in loginTm and as text in LogintmValue;
        /// Endtm and TmDuration are text as well, so no format is enforced.
        /// </summary>
        public string LogintmValue { get; set; }
        public string Endtm { get; set; }
        public string TmDuration { get; set; }
        public string UName { get; set; }
        public string ErrorPay { get; set; }
        public int Opengate { get; set; }
        public int tckDealNum { get; set; }
        public int tckParkTm { get; set; }
        public decimal tckShouldMon { get; set; }
        public decimal tckRealMon { get; set; }
        public int tmpCdInNum { get; set; }
        public int tmpCdDealNum { get; set; }
        public int tmpCdParkTm { get; set; }
        public decimal tmpCdShouldMon { get; set; }
        public decimal tmpCdRealMon { get; set; }
        public int monCdDealNum { get; set; }
        public int monCdParkTm { get; set; }
        public int monCdNewNum { get; set; }
        public decimal monCdNewShouldMon { get; set; }
        public decimal monCdNewRealMon { get; set; }
        public decimal monCdOldShouldMon { get; set; }
        public decimal monCdOldRealMon { get; set; }
        /// <summary>
        /// These sit beside the New and Old pairs, and nothing here makes them equal New plus Old:
        /// values of 100 and 50 need not give 150.
        /// </summary>
        public decimal monCdShouldMon { get; set; }
        public decimal monCdRealMon { get; set; }
        public int addMonCdDealNum { get; set; }
        public int addMonCdParkTm { get; set; }
        public decimal addMonCdDealMon { get; set; }
        public decimal addMonCdDealRealMon { get; set; }
        public int addMonCdNewNum { get; set; }
        public decimal addMonCdOldMon { get; set; }
        public decimal addMonShouldMon { get; set; }
        public decimal addMonRealMon { get; set; }
        public int numCdDealNum { get; set; }
        public int numCdParkTm { get; set; }
        public int numCdNewNum { get; set; }
        public decimal numCdNewShouldMon { get; set; }
        public decimal numCdNewRealMon { get; set; }
        public decimal numCdOldShouldMon { get; set; }
        public decimal numCdOldRealMon { get; set; }
        public int VIPCdDealNum { get; set; }
        public int VIPCdParkTm { get; set; }
        public int VIPCdIntegral { get; set; }
        public decimal VIPCdShouldMon { get; set; }
        public decimal VIPCdRealMon { get; set; }
        public int cityCdDealNum { get; set; }
        public int cityCdParkTm { get; set; }
        public decimal cityCdShouldMon { get; set; }
        public decimal cityCdRealMon { get; set; }
        public decimal roomCdShouldPay { get; set; }
        public decimal roomCdRealPay { get; set; }
        public decimal roomDeposit { get; set; }
        /// <summary>
        /// roomCdDealNum is a decimal, although the other DealNum fields are ints.
        /// </summary>
        public decimal roomCdDealNum { get; set; }
        public decimal RoomTmpCdShouldMon { get; set; }
        public decimal RoomTmpCdLeftMon { get; set; }
        public decimal RoomCdChangeMon { get; set; }
        public string pcAdr { get; set; }
        public string ParkID { get; set; }
        /// <summary>
        /// These totals default to zero and are independent of the per-prefix figures.
        /// </summary>
        public decimal allTaxrateRealMon { get; set; }
        public DateTime chgeTm { get; set; }
        public decimal ExtraPaymentShouldMon { get; set; }
    }
}
