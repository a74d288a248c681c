/*
 * Describes one menu entry for a user: an Id and a Pid, display text and icon, integer ordering,
 * visibility and type values, and permission strings.
 */
using System;

namespace PMS.Model.hardwareSetting
{
    /// <summary>
    /// 菜单权限 (WebPower)
    /// </summary>
    public class WebPower_m
    {
        public string UserId { get; set; }
        public string Icon { get; set; }
        public string Index { get; set; }
        public string Title { get; set; }
        public int Id { get; set; }
        /// <summary>
        /// Id is an int while Pid is a string, so matching one entry's Pid to another's Id needs a
        /// conversion.
        /// </summary>
        public string Pid { get; set; }
        public int KindDegree { get; set; }
        public int KindNo { get; set; }
        public int IsShow { get; set; }
        public int IsAdd { get; set; }
        public int MenuType { get; set; }
        public int IsDefaultBtns { get; set; }
        public string WebName_EN { get; set; }
        public int IsFrame { get; set; }
        public string Perms { get; set; }
        public string Component { get; set; }
        public string PermsShow { get; set; }
    }
}
