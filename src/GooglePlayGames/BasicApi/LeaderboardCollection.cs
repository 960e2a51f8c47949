namespace GooglePlayGames.BasicApi
{
  /// <summary>Flags describing which collection of scores should be retrieved by
  /// LoadScores and friends
  /// </summary>
  public enum LeaderboardCollection
  {
    /// <summary>Scores of all players</summary>
    Public = 1,
    /// <summary>Scores of friends and self</summary>
    Social = 2
  }
}
