/*
 * Enums for video capture mode, overlay state and quality level; each one uses minus one for
 * Unknown.
 */
namespace GooglePlayGames.BasicApi
{
    public enum VideoCaptureMode
    {
        Unknown = -1,

        File = 0,

        Stream = 1,
    }

    /// <summary>
    /// Overlay states start at one, so zero is not a named member.
    /// </summary>
    public enum VideoCaptureOverlayState
    {
        Unknown = -1,

        Shown = 1,

        Started = 2,

        Stopped = 3,

        Dismissed = 4,
    }

    public enum VideoQualityLevel
    {
        Unknown = -1,

        SD = 0,

        HD = 1,

        XHD = 2,

        FullHD = 3,
    }
}
