
namespace ChineseMDS
{
    /// <summary>
    /// 数据库中媒体类型
    /// </summary>
    public enum MediaSourceType
    {
        /// <summary>
        /// 本地文件
        /// </summary>
        Local,
        /// <summary>
        /// 网络地址
        /// </summary>
        Remote,

    }
    /// <summary>
    /// 媒体播放状态
    /// </summary>
    public enum MediaState
    {
        /// <summary>
        /// None is the default value (0), distinct from Stopped.
        /// </summary>
        None,
        Stopped,
        Playing,
        Paused,
    }
}
