using System;

namespace PMS.Model.devInfo
{
    /// <summary>
    /// 硬币收款临时表 (receive_coin_info_tmp)
    /// </summary>
    public class receive_coin_info_tmp
    {
    }
}
