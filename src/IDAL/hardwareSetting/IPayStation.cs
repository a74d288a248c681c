using System;

namespace IDAL.hardwareSetting
{
    /// <summary>
    /// 接口层 PayStation (自助缴费机)
    /// </summary>
    public interface IPayStation
    {
    }
}
