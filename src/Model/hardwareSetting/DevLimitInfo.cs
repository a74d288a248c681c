/*
 * Carries one device address with six integer limits, one per card kind, as a plain settable
 * record that checks nothing.
 */
using System;

namespace PMS.Model.hardwareSetting
{
    /// <summary>
    /// 区域车辆数量限制 (DevLimitInfo)
    /// </summary>
    public class DevLimitInfo
    {
        public string DevAdr { get; set; }
        public int TempCard { get; set; }
        public int MonthCard { get; set; }
        public int AddMonCard { get; set; }
        public int NumCard { get; set; }
        public int ETCCard { get; set; }
        public int BusinessCard { get; set; }
    }
}
