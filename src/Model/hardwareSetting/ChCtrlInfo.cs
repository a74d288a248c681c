/*
 * Holds open and close times for devBscAdr; openTm and closeTm are full DateTime values that are
 * not checked for order, and isValid is a plain int.
 */
using System;

namespace PMS.Model.hardwareSetting
{
    /// <summary>
    /// 设备开闸时间表 (ChCtrlInfo)
    /// </summary>
    public class ChCtrlInfo
    {
        public int id { get; set; }
        public string devBscAdr { get; set; }
        public DateTime openTm { get; set; }
        public DateTime closeTm { get; set; }
        public int feteDaySta { get; set; }
        public int restDaySta { get; set; }
        public int isValid { get; set; }
    }
}
