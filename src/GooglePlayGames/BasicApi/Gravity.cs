namespace GooglePlayGames.BasicApi
{
  /// <summary>Describes the gravity to use when popups are displayed on the device.</summary>
  public enum Gravity
  {
    /// <summary>Constraints the view to the top edge of its container</summary>
    TOP = 48,
    /// <summary>Constraints the view to the bottom edge of its container</summary>
    BOTTOM = 80,
    /// <summary>Constraints the view to the left edge of its container</summary>
    LEFT = 3,
    /// <summary>Constraints the view to the right edge of its container</summary>
    RIGHT = 5,
    /// <summary>Centers an object in the center of its container horizontally</summary>
    CENTER_HORIZONTAL = 1
  }
}
