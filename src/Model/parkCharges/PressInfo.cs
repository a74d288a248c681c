/*
 * Carries one detection as nine string properties with no logic or validation: devAdr, picAdr,
 * carNum, five addMsg slots and ParkID.
 */
using System;

namespace PMS.Model.parkCharges
{
    /// <summary>
    /// 压地感信息 PressInfo (vehicle detected at a device)
    /// </summary>
    public class PressInfo
    {
        public string devAdr { get; set; }
        public string picAdr { get; set; }
        public string carNum { get; set; }
        public string addMsg { get; set; }
        public string addMsg1 { get; set; }
        public string addMsg2 { get; set; }
        public string addMsg3 { get; set; }
        public string addMsg4 { get; set; }
        public string ParkID { get; set; }
    }
}
