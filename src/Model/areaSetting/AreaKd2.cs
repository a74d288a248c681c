/*
 * Describes a second-level area linked to a first-level one through areaKd1_id, with its own
 * capacity, counts, LED limits and int flags.
 */
using System;

namespace PMS.Model.areaSetting
{
    /// <summary>
    /// 二级区域 (AreaKd2)
    /// </summary>
    public class AreaKd2
    {
        public int id { get; set; }
        public int areaKd1_id { get; set; }
        public string name { get; set; }
        public int maxCarNum { get; set; }
        public int curCarNum { get; set; }
        public int isIn { get; set; }
        public int freeTm { get; set; }
        public int is_valid { get; set; }
        public int leaveTm { get; set; }
        public string ParkID { get; set; }
        /// <summary>
        /// virtualCarNum is an int kept beside curCarNum; no sum of the two is formed here.
        /// </summary>
        public int virtualCarNum { get; set; }
        public int maxCarNumLED { get; set; }
        public int minCarNumLED { get; set; }
    }
}
