using System;

namespace PMS.Model.userInfoSetting
{
    /// <summary>
    /// 权限类型 ParkPmt (permission type)
    /// </summary>
    public class ParkPmt
    {
        public int id { get; set; }
        public string name { get; set; }
    }
}
