using System;

namespace IDAL.hardwareSetting
{
    /// <summary>
    /// 接口层 TckInInfo (入口显示行设置)
    /// </summary>
    public interface ITckInInfo
    {
    }
}
