/*
 * Holds an id and a count; count is a string, not a number.
 */
using System;

namespace PMS.Model.areaSetting
{
    /// <summary>
    /// 显示区域组明细 (areakdgroupdetails)
    /// </summary>
    public class AreakdGroupDetails
    {
        public int id { get; set; }
        public string count { get; set; }
    }
}
