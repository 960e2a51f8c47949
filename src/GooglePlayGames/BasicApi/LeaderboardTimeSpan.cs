namespace GooglePlayGames.BasicApi
{
  /// <summary>Flags indicating which time span to retrieve scores
  /// for
  /// </summary>
  public enum LeaderboardTimeSpan
  {
    /// <summary>Daily challenge score only</summary>
    Daily = 1,
    /// <summary>Weekly challenge score only</summary>
    Weekly = 2,
    /// <summary>Overall challenge score only</summary>
    AllTime = 3
  }
}
