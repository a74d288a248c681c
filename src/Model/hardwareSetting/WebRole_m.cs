/*
 * Describes one role: integer ID, string RoleID and name, three page-list strings kept as raw
 * text, and an integer Status.
 */
using System;

namespace PMS.Model.hardwareSetting
{
    /// <summary>
    /// 角色 (WebRole)
    /// </summary>
    public class WebRole_m
    {
        public int ID { get; set; }
        public string RoleID { get; set; }
        public string RoleName { get; set; }
        public string RolePages { get; set; }
        public string RolePages_m { get; set; }
        public int Status { get; set; }
        public string RolePages_Rpt { get; set; }
    }
}
