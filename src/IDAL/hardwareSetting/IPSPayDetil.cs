using System;

namespace IDAL.hardwareSetting
{
    /// <summary>
    /// 接口层 PSPayDetil (自助缴费机支付明细)
    /// </summary>
    public interface IPSPayDetil
    {
    }
}
