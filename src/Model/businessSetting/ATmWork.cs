/*
 * Names one work period with start and end DateTimes; nothing checks that bgnTm comes before
 * endtm.
 */
using System;

namespace PMS.Model.businessSetting
{
    /// <summary>
    /// 工作时段 (ATmWork)
    /// </summary>
    public class ATmWork
    {
        public int id { get; set; }
        public string name { get; set; }
        public DateTime bgnTm { get; set; }
        public DateTime endtm { get; set; }
    }
}
