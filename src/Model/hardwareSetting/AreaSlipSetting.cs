/*
 * Holds a SlipName for an AreaID with both an int ID and a string ASID; nothing here ties the two
 * together.
 */
using System;

namespace PMS.Model.hardwareSetting
{
    /// <summary>
    /// 区域小票设置 (AreaSlipSetting)
    /// </summary>
    public class AreaSlipSetting
    {
        public int ID { get; set; }
        public string ASID { get; set; }
        public string AreaID { get; set; }
        public string SlipName { get; set; }
        public string AddMsg1 { get; set; }
        public string AddMsg2 { get; set; }
    }
}
