using System;

namespace PMS.Model.devInfo
{
    /// <summary>
    /// 找零加钞临时表 (add_mon_to_cash_out_dev_info_tmp)
    /// </summary>
    public class add_mon_to_cash_out_dev_info_tmp
    {
    }
}
