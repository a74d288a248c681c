using System;

namespace IDAL.hardwareSetting
{
    /// <summary>
    /// 接口层 TckOutInfo (出口显示行设置)
    /// </summary>
    public interface ITckOutInfo
    {
    }
}
