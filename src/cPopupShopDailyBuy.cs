/*
 * Confirmation popup for a daily shop item. It shows the item name, an enlarged copy of the card
 * and the price taken from the cShopDailyRoom, and on purchase it passes that price back to the
 * room.
 */
using UnityEngine;

public class cPopupShopDailyBuy : MonoBehaviour {

    public UILabel _label;
    public UILabel _labelMoney;
    public Transform _objects;
    cShopDailyRoom _daily;

    public void _Initialization(string name, GameObject card, cShopDailyRoom daily)
    {
        _label.text = name;
        _daily = daily;
        _labelMoney.text = daily._labelCount.text;
        GameObject obj = Instantiate<GameObject>(card,_objects);
        obj.transform.localScale = new Vector2(1.25f,1.25f);
        obj.transform.localPosition += new Vector3(0, 35);
    }

    public void _Close()
    {
        cPopupAndBackKey._GetInst()._Close(this.gameObject);
    }

    public void _Buy()
    {
        // Parses the room's label at purchase time, so that text must be a plain integer or
        // int.Parse throws.
        _daily._DailyBuy(int.Parse(_daily._labelCount.text));
        _Close();
    }
}
