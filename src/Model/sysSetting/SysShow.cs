using System;

namespace PMS.Model.sysSetting
{
    /// <summary>
    /// 系统显示设置 SysShow (display settings, global or per ParkID)
    /// </summary>
    public class SysShow
    {
        public string chgeUserInfo { get; set; }
        public string DayStatInfo { get; set; }
        public string sysType { get; set; }
        public string nowOut { get; set; }
        public string his { get; set; }
        public string SysID { get; set; }
        public string ParkID { get; set; }
    }
}
