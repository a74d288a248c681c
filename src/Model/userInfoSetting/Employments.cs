/*
 * Holds one staff account as plain properties, including role and park fields and a token.
 * uRole_id is an int while RoleID is a string, and RoleName and PmtName sit beside them; the class
 * keeps none of these in step with the others.
 */
using System;

namespace PMS.Model.userInfoSetting
{
    /// <summary>
    /// 操作员 Employments (staff account)
    /// </summary>
    public class Employments
    {
        public int uRole_id { get; set; }
        public string uCode { get; set; }
        public string uName { get; set; }
        public string uPwd { get; set; }
        public string uPhoto { get; set; }
        public int uStatus { get; set; }
        public int uAreaType { get; set; }
        public int isAdmin { get; set; }
        public string RoleID { get; set; }
        public string ParkID { get; set; }
        public string RoleName { get; set; }
        public string PmtName { get; set; }
        public string token { get; set; }
        public string devId { get; set; }
    }
}
