/*
 * Holds exit display text for one device and area as twenty-nine separate string properties, line1
 * through line29, not as a list. Reading them in order means naming each property or using
 * reflection, and an extra line needs a new property.
 */
using System;

namespace PMS.Model.hardwareSetting
{
    /// <summary>
    /// 出口显示行设置 (TckOutInfo)
    /// </summary>
    public class TckOutInfo
    {
        /// <summary>
        /// devAdr precedes areaName here, the reverse of TckInInfo; name-based mapping does not
        /// depend on that order.
        /// </summary>
        public string devAdr { get; set; }
        public string areaName { get; set; }
        /// <summary>
        /// Lines left unassigned stay null, so a reader of this object has to allow for gaps.
        /// </summary>
        public string line1 { get; set; }
        public string line2 { get; set; }
        public string line3 { get; set; }
        public string line4 { get; set; }
        public string line5 { get; set; }
        public string line6 { get; set; }
        public string line7 { get; set; }
        public string line8 { get; set; }
        public string line9 { get; set; }
        public string line10 { get; set; }
        public string line11 { get; set; }
        public string line12 { get; set; }
        public string line13 { get; set; }
        public string line14 { get; set; }
        public string line15 { get; set; }
        public string line16 { get; set; }
        public string line17 { get; set; }
        public string line18 { get; set; }
        public string line19 { get; set; }
        public string line20 { get; set; }
        public string line21 { get; set; }
        public string line22 { get; set; }
        public string line23 { get; set; }
        public string line24 { get; set; }
        public string line25 { get; set; }
        public string line26 { get; set; }
        public string line27 { get; set; }
        public string line28 { get; set; }
        public string line29 { get; set; }
    }
}
