using System;

namespace Ralmedex.Telnedor
{
    /// <summary>
    /// One entry of the LogInfos list.
    /// </summary>
    [Serializable]
    public class LogInfo
    {
    }
}
