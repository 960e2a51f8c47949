/// <summary>
/// Character display states; base_Show is the first form (1), the one card and reward icons show.
/// </summary>
public class cCharacterInfo
{
    public enum eState
    {
        base_Show = 1
    }
}
