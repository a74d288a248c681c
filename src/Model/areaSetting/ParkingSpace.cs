/*
 * Holds the space settings for one area, keyed by ParkingAreaID: total and used counts overall and
 * for the oil fields, plus two extension strings and a status.
 */
using System;

namespace PMS.Model.areaSetting
{
    /// <summary>
    /// 区域车位设置 (T_PAK_ParkingAreaByParkingSpace)
    /// </summary>
    public class ParkingSpace
    {
        public int id { get; set; }
        public string ParkingAreaID { get; set; }
        public int totalNum { get; set; }
        public int oilNum { get; set; }
        public int oilUseNum { get; set; }
        public string extend { get; set; }
        public string extend1 { get; set; }
        public int totalUseNum { get; set; }
        public int status { get; set; }
    }
}
