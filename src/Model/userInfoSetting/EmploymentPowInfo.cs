/*
 * Holds one user's module permission flags as plain properties, alongside an int id and uCode.
 * Every flag is typed as a string, not a bool, and the class turns none of them into an allow or
 * deny decision.
 */
using System;

namespace PMS.Model.userInfoSetting
{
    /// <summary>
    /// 用户模块权限 EmploymentPowInfo (one user's module permission flags)
    /// </summary>
    public class EmploymentPowInfo
    {
        public int id { get; set; }
        public string uCode { get; set; }
        public string sysMsg { get; set; }
        public string hardwareMsg { get; set; }
        public string businessMsg { get; set; }
        public string areaMsg { get; set; }
        public string userMsg { get; set; }
        public string nowConsumeMsg { get; set; }
        public string hisConsumeMsg { get; set; }
        public string doLogMsg { get; set; }
        public string dayCash { get; set; }
        public string dataMng { get; set; }
        public string special { get; set; }
    }
}
