using System;

namespace PMS.Model.devInfo
{
    /// <summary>
    /// 硬币找零临时表 (send_coin_info_tmp)
    /// </summary>
    public class send_coin_info_tmp
    {
    }
}
