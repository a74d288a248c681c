/*
 * Stores one controller's address, name and connection settings for either serial or IP use.
 */
using System;

namespace PMS.Model.hardwareSetting
{
    /// <summary>
    /// LED控制器设置 (LedSettingInfo)
    /// </summary>
    public class LED
    {
        public string Adr { get; set; }
        public string Name { get; set; }
        public string CommunicationMode { get; set; }
        /// <summary>
        /// Screen size and serial settings are strings here, so any text is accepted and nothing is
        /// parsed.
        /// </summary>
        public string ScreemWidth { get; set; }
        public string ScreemHeight { get; set; }
        public string SerialBaud { get; set; }
        public string SerialNum { get; set; }
        public string IpAddress { get; set; }
    }
}
