/*
 * Event visibility flags, Hidden = 1 and Revealed = 2; there is no zero member, so
 * default(EventVisibility) matches neither name.
 */
namespace GooglePlayGames.BasicApi.Events {
  public enum EventVisibility {
    Hidden = 0x00000001,
    Revealed = 0x00000002
  }
}
