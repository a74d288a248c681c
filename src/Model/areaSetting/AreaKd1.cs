/*
 * Describes a first-level area. It holds capacity and current counts for all cars and for
 * temporary cars, and rate ids for normal, fete and rest days. Opening times, LED limits and
 * display flags complete it.
 */
using System;

namespace PMS.Model.areaSetting
{
    /// <summary>
    /// 一级区域 (AreaKd1)
    /// </summary>
    public class AreaKd1
    {
        public int id { get; set; }
        public string name { get; set; }
        /// <summary>
        /// maxCarNum with curCarNum and MaxTempCarNum with CurTempCarNum are separate int pairs;
        /// nothing here keeps a current count at or below its max.
        /// </summary>
        public int maxCarNum { get; set; }
        public int curCarNum { get; set; }
        public string nml_rateId { get; set; }
        public string feteDay_rateId { get; set; }
        public string restDay_rateId { get; set; }
        public int MaxTempCarNum { get; set; }
        public int CurTempCarNum { get; set; }
        public DateTime StartTm { get; set; }
        public DateTime EndTm { get; set; }
        public string ParkingAreaID { get; set; }
        public int Status { get; set; }
        public int WarnTime { get; set; }
        /// <summary>
        /// Int flags such as IsFulll and IsShowLEDSpaces read as 0 when unset.
        /// </summary>
        public int IsFulll { get; set; }
        public int IsShowLEDSpaces { get; set; }
        public int TimeOutPayType { get; set; }
        public string FreeCarRule { get; set; }
        public int UsableSpace { get; set; }
        public int maxCarNumLED { get; set; }
        public int minCarNumLED { get; set; }
        public string ParkID { get; set; }
        public string SlipName { get; set; }
    }
}
