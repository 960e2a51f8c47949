/// <summary>
/// Cost of reaching one level for a card class: pieces, coins and force. _NeedGold is -1 for an
/// evolution, which is paid in force instead.
/// </summary>
public class cMushBuildCost
{
    public int _pice;
    public int _NeedGold;
    public int _NeedGem;

    public cMushBuildCost(int pice, int needGold, int needGem)
    {
        _pice = pice;
        _NeedGold = needGold;
        _NeedGem = needGem;
    }
}
