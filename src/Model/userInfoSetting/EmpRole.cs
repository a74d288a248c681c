using System;

namespace PMS.Model.userInfoSetting
{
    /// <summary>
    /// 角色 EmpRole (permission group)
    /// </summary>
    public class EmpRole
    {
        public int id { get; set; }
        public int pmt_id { get; set; }
        public string name { get; set; }
        public int rValues { get; set; }
    }
}
