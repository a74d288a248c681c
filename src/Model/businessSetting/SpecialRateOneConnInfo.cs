/*
 * Holds one detail row under father_id; perTm, the float perMon and perOrder are stored as given,
 * with no ordering or range checks.
 */
using System;

namespace PMS.Model.businessSetting
{
    /// <summary>
    /// 特殊收费规则明细 (SpecialRateOneConnInfo)
    /// </summary>
    public class SpecialRateOneConnInfo
    {
        public int id { get; set; }
        public int father_id { get; set; }
        public int perTm { get; set; }
        public float perMon { get; set; }
        public int perOrder { get; set; }
        public string RateOneId { get; set; }
    }
}
