/*
 * Names one display-area group tied to a first-level area through areakd1ID, with an isused int
 * flag.
 */
using System;

namespace PMS.Model.areaSetting
{
    /// <summary>
    /// 显示区域组 (areakdgroup)
    /// </summary>
    public class AreakdGroup
    {
        public int groupid { get; set; }
        public string groupname { get; set; }
        public int areakd1ID { get; set; }
        public int isused { get; set; }
    }
}
