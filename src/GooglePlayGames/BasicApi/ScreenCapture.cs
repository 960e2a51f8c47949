namespace GooglePlayGames.BasicApi
{
  /// <summary>An enum encapsulating the supported video qualities for video captures.
  /// The <see cref="IVideoClient"/> must be supported and available in order for the client to
  /// support capturing video</summary>
  public enum VideoQualityLevel
  {
    /// <summary>Unknown or unsupported.</summary>
    Unknown = unchecked((int)(0xffffffff)),
    /// <summary>Standard definition.</summary>
    SD = 0,
    /// <summary>High definition.</summary>
    HD = 1,
    /// <summary>Extended high definition.</summary>
    XHD = 2,
    /// <summary>Full high definition.</summary>
    FullHD = 3
  }

  /// <summary>The capture modes for video captures.</summary>
  public enum VideoCaptureMode
  {
    /// <summary>Unknown or unsupported.</summary>
    Unknown = -1,
    /// <summary>Capture to a file.</summary>
    File = 0,
    /// <summary>Capture as a stream.</summary>
    Stream = 1
  }

  /// <summary>The states of the video capture overlay.</summary>
  public enum VideoCaptureOverlayState
  {
    /// <summary>Unknown or unsupported.</summary>
    Unknown = -1,
    /// <summary>The overlay is shown.</summary>
    Shown = 1,
    /// <summary>Capturing has started.</summary>
    Started = 2,
    /// <summary>Capturing has stopped.</summary>
    Stopped = 3,
    /// <summary>The overlay is dismissed.</summary>
    Dismissed = 4
  }
}
