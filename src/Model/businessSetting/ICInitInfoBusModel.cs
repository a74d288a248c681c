/*
 * Holds initialisation values as five settable strings with no logic; each is null until assigned.
 */
using System;

namespace PMS.Model.businessSetting
{
    /// <summary>
    /// 卡初始化信息 (ICInitInfo)
    /// </summary>
    public class ICInitInfoBusModel
    {
        public string userTag { get; set; }
        public string cdInitCode { get; set; }
        public string use1 { get; set; }
        public string use2 { get; set; }
        public string use3 { get; set; }
    }
}
