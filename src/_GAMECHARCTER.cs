/// <summary>
/// In-game characters by role, valued as the mushroom kind that plays it: the third damage dealer
/// is the Lightnings mushroom.
/// </summary>
public enum _GAMECHARCTER
{
    DAMAGER_3 = (int)_eMushRoomNUMBER.Lightnings
}
