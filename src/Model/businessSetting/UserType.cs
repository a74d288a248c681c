/*
 * Holds a user type with three rate ID strings, rateId, feteDay_rateId and restDay_rateId, none of
 * which is validated here.
 */
using System;

namespace PMS.Model.businessSetting
{
    /// <summary>
    /// 用户类型 (UserType)
    /// </summary>
    public class UserType
    {
        public int id { get; set; }
        public string UserTypeID { get; set; }
        public string name { get; set; }
        public string feteDay_rateId { get; set; }
        public string restDay_rateId { get; set; }
        public string rateId { get; set; }
    }
}
