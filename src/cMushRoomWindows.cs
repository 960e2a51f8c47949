using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The mushroom tab: the card deck (_infomanager, one card per kind), the battle deck slots with
/// their saved cards (BattleDeck_slot = kind number), the click menu, the info popup and the
/// level-up cost table. Slots from 4 on are locked until bought (BattleDeckBuy4..7).
/// </summary>
public class cMushRoomWindows : MonoBehaviour
{
    public cCardManager _infomanager;
    public UIScrollView _scrollView;
    public cClickObject _ClickCallObject;
    public GameObject _popupBattleDeckBuy;
    public GameObject _popupMushRoom;
    public List<cBattleDeck> _battleDeckList;
    public List<cBattleDeckPlace> _battleDeckPlaceList;
    public GameObject _CardTop;
    [HideInInspector]
    public GameObject _oldClickCallObject;
    /// <summary>
    /// The card waiting to replace a battle-deck card while the deck is full; null otherwise.
    /// </summary>
    [HideInInspector]
    public Transform _choosetransform;
    [HideInInspector]
    public bool _isenter;

    // Pieces per level for each card class, and the coins and force of each level for a Normal
    // card (Rare costs twice that, Unique three times). Levels 3 and 6 are evolutions paid in force.
    static readonly int[][] _pices = { new int[] { 0, 10, 20, 30, 50, 80, 120, 160, 200 },
                                       new int[] { 0, 5, 10, 20, 30, 50, 80, 100, 150 },
                                       new int[] { 0, 3, 5, 10, 20, 30, 50, 70, 100 } };
    static readonly int[] _golds = { 0, 500, 1000, -1, 3000, 6000, -1, 12000, 20000 };
    static readonly int[] _gems = { 0, 0, 0, 20, 0, 0, 50, 0, 0 };

    /// <summary>
    /// Called from cManagerMainScene.Start: lays out the cards and the saved battle deck, shows
    /// the mushroom notices, then starts the shop, whose daily deals copy these cards.
    /// </summary>
    public void _Start()
    {
        for (int i = 0; i < _infomanager._Cardlist.Count; i++)
        {
            _infomanager._Cardlist[i]._Init();
        }
        for (int i = 0; i < _battleDeckPlaceList.Count; i++)
        {
            _battleDeckPlaceList[i]._Init();
            if (_IsOpenSlot(_battleDeckPlaceList[i]._index))
                _battleDeckPlaceList[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < _battleDeckList.Count; i++)
        {
            string value = PlayerPrefs.GetString("BattleDeck_" + i);
            if (value == string.Empty)
                continue;
            cMushRoom card = _infomanager._Cardlist[int.Parse(value)];
            if (card._belong == _MushRoomBelong.CardDeck && card._infobase._Open())
                _PutBattle(card, i);
        }
        cRoot._GetInst()._GetNotice(_eScenePlace.MushRoom)._NoticeInitalization();
        cManagerMainScene._GetInst()._shopManager._Start();
    }

    public cMushBuildCost _GetBuild(_eCardClass cardclass, int level)
    {
        int rate = (int)cardclass + 1;
        return new cMushBuildCost(_pices[(int)cardclass][level], _golds[level] == -1 ? -1 : _golds[level] * rate, _gems[level] * rate);
    }

    bool _IsOpenSlot(int index)
    {
        return index < 4 || PlayerPrefs.GetString(_eDateKey.BattleDeckBuy.ToString() + index) != string.Empty;
    }

    /// <summary>
    /// The first open empty battle slot, or -1 when the deck is full.
    /// </summary>
    public int _IsEnterBattleDeck()
    {
        for (int i = 0; i < _battleDeckList.Count; i++)
        {
            if (_IsOpenSlot(i) && _battleDeckList[i]._base == null)
                return i;
        }
        return -1;
    }

    /// <summary>
    /// True while the battle deck holds one card or none, so its last card cannot be taken out.
    /// </summary>
    public bool _IsLastCard()
    {
        return _battleDeckList.FindAll(deck => deck._base != null).Count <= 1;
    }

    /// <summary>
    /// Moves a card as asked and saves the battle deck; returns the card's new place. With the
    /// deck full a card waits (EnterBattleDeck) until a battle card is clicked, which it swaps.
    /// </summary>
    public _MushRoomBelong _GridAdd(_MushRoomBelong belong, Transform trans, cMushRoom card)
    {
        switch (belong)
        {
            case _MushRoomBelong.SkipEnterBattleDeck:
                _PutBattle(card, _IsEnterBattleDeck());
                break;
            case _MushRoomBelong.EnterBattleDeck:
                _isenter = true;
                _choosetransform = card.transform;
                card._belong = _MushRoomBelong.EnterBattleDeck;
                break;
            case _MushRoomBelong.Swap:
                int index = _battleDeckList.FindIndex(deck => deck._base == card);
                cMushRoom enter = _choosetransform.GetComponent<cMushRoom>();
                _isenter = false;
                _choosetransform = null;
                _PutCardDeck(card);
                _PutBattle(enter, index);
                break;
            case _MushRoomBelong.OutBattDeckInCardDeck:
                _PutCardDeck(card);
                break;
        }
        for (int i = 0; i < _battleDeckList.Count; i++)
        {
            PlayerPrefs.SetString("BattleDeck_" + i, _battleDeckList[i]._base == null ? string.Empty : ((int)_battleDeckList[i]._base._number).ToString());
        }
        return card._belong;
    }

    void _PutBattle(cMushRoom card, int index)
    {
        _battleDeckList[index]._base = card;
        card.transform.parent = _battleDeckList[index].transform;
        card.transform.localPosition = Vector2.zero;
        card._belong = _MushRoomBelong.BattleDeck;
    }

    void _PutCardDeck(cMushRoom card)
    {
        cBattleDeck deck = _battleDeckList.Find(d => d._base == card);
        if (deck != null)
            deck._base = null;
        card.transform.parent = card._transGrid;
        card.transform.localPosition = card._transoldPos;
        card._belong = _MushRoomBelong.CardDeck;
    }

    /// <summary>
    /// Closes the click menu and cancels a waiting card; true if either was undone.
    /// </summary>
    public bool _TouchRollBack()
    {
        bool undone = false;
        if (_oldClickCallObject != null)
        {
            Destroy(_oldClickCallObject);
            _oldClickCallObject = null;
            undone = true;
        }
        if (_isenter)
        {
            _choosetransform.GetComponent<cMushRoom>()._belong = _MushRoomBelong.CardDeck;
            _choosetransform = null;
            _isenter = false;
            undone = true;
        }
        return undone;
    }

    /// <summary>
    /// A card-deck click while a card waits only cancels the wait (true: the click is used).
    /// </summary>
    public bool _ReSet()
    {
        if (!_isenter)
            return false;
        _TouchRollBack();
        return true;
    }

    public void _CreatePopup(cMushRoom card)
    {
        GameObject popup = Instantiate(_popupMushRoom, transform);
        cPopupMushRoom script = popup.GetComponent<cPopupMushRoom>();
        script._originalbase = card;
        script._base = Instantiate(card.gameObject, script._EnterDeck).GetComponent<cMushRoom>();
        script._base.transform.localPosition = Vector2.zero;
        script._Init();
        cPopupAndBackKey._GetInst()._stackObject.Push(popup);
    }
}
