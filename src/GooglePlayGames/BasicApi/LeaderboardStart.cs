namespace GooglePlayGames.BasicApi
{
  /// <summary>Flags describing how the leaderboard data is arranged in the score page.
  /// </summary>
  public enum LeaderboardStart
  {
    /// <summary>Suggest that the UI arrange the leaderboard with the
    /// player's score in the middle, with nearby ranked users sorted
    /// above and below.
    /// </summary>
    PlayerCentered = 0x2,

    /// <summary>The suggest that the UI arrange the leaderboard with the
    /// top score listed first, followed by additional scores.  The user's
    /// position on the leaderboard is presumed not to be visible, and the
    /// UI should provide a means of scrolling to find the current user.
    /// </summary>
    TopScores = 0x1
  }
}
