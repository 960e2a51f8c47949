using UnityEngine;

/// <summary>
/// Confirms buying a locked battle-deck slot for its price in coins.
/// </summary>
public class cPopupBattleDeckBuy : MonoBehaviour
{
    public UILabel _LabelGold;
    cBattleDeckPlace _place;

    public void _Init(cBattleDeckPlace place)
    {
        _place = place;
        _LabelGold.text = place._gold.ToString();
    }

    /// <summary>
    /// Charges the coins, saves BattleDeckBuy with the slot index and opens the slot for good.
    /// </summary>
    public void _Buy()
    {
        cRoot._GetInst()._SetCoin(-_place._gold);
        PlayerPrefs.SetString(_eDateKey.BattleDeckBuy.ToString() + _place._index, "true");
        _place.gameObject.SetActive(false);
        _Close();
    }

    public void _Close()
    {
        cPopupAndBackKey._GetInst()._Close(gameObject);
    }
}
