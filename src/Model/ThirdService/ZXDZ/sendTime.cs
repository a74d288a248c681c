/*
 * Carries a duration as an int and a park code from the ZXDZ service.
 */
using System;

namespace PMS.Model.ThirdService.ZXDZ
{
    /// <summary>
    /// 第三方(ZXDZ)下发的离场时间
    /// </summary>
    public class sendTime
    {
        public int duration { get; set; }
        public string parkCode { get; set; }
    }
}
