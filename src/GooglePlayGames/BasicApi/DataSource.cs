namespace GooglePlayGames.BasicApi
{
  /// <summary>The source of data for a leaderboard or achievement</summary>
  public enum DataSource
  {
    /// <summary>Use the cache or network</summary>
    ReadCacheOrNetwork = 0,
    /// <summary>Force data from the network</summary>
    ReadNetworkOnly = 1
  }
}
