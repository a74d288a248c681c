using System;

namespace PMS.Model.hardwareSetting
{
    /// <summary>
    /// 功能权限 (WebFunctionPower)
    /// </summary>
    public class WebFunctionPower
    {
        public string ParentID { get; set; }
    }
}
