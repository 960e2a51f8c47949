using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
  /// <summary>
  ///   Describes the action that should be taken on the receipt of
  ///   a call to OnInvitationReceivedDelegate
  /// </summary>
  /// <param name="invitation">Invitation.</param>
  /// <param name="shouldAutoAccept">If set to <c>true</c> shouldAutoAccept.</param>
  public delegate void InvitationReceivedDelegate(Invitation invitation,
                                                  bool shouldAutoAccept);
}
