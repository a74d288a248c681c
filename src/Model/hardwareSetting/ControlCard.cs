/*
 * Holds connection and display settings for one control card, with serial and network values side
 * by side and no logic choosing between them.
 */
using System;

namespace PMS.Model.hardwareSetting
{
    /// <summary>
    /// LED控制卡 (ControlCard)
    /// </summary>
    public class ControlCard
    {
        public int CardAddress { get; set; }
        public int CardType { get; set; }
        public int CommunicationMode { get; set; }
        /// <summary>
        /// ScreemHeight and ScreemWidth are plain ints with no range check, so 0 or negative values
        /// are accepted.
        /// </summary>
        public int ScreemHeight { get; set; }
        public int ScreemWidth { get; set; }
        public string SerialBaud { get; set; }
        public int SerialNum { get; set; }
        public int NetPort { get; set; }
        public string IpAddress { get; set; }
        public string addStr1 { get; set; }
        public string addStr2 { get; set; }
        public string LEDColor { get; set; }
        public int SoundVolume { get; set; }
    }
}
