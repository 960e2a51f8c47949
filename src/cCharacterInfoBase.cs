using System;
using UnityEngine;

/// <summary>
/// One mushroom kind: its level and pieces (gauge) are read from and written to PlayerPrefs under
/// LevelKey and GaugeKey followed by the kind name, the keys CloudVariables saves. A kind is open
/// (owned) once its gauge key exists; a new game seeds GaugeKeyHead.
/// </summary>
public class cCharacterInfoBase
{
    _eMushRoomNUMBER _number;

    public cCharacterInfoBase(_eMushRoomNUMBER number)
    {
        _number = number;
    }

    string _Key(_eDateKey key)
    {
        return string.Format("{0}{1}", key, _number);
    }

    int _Read(_eDateKey key)
    {
        string value = PlayerPrefs.GetString(_Key(key));
        return value == string.Empty ? 0 : int.Parse(value);
    }

    /// <summary>
    /// An owned kind without a saved level starts at level 0.
    /// </summary>
    public void _Initialization()
    {
        if (_Open() && PlayerPrefs.GetString(_Key(_eDateKey.LevelKey)) == string.Empty)
            PlayerPrefs.SetString(_Key(_eDateKey.LevelKey), "0");
    }

    public bool _Open()
    {
        return PlayerPrefs.GetString(_Key(_eDateKey.GaugeKey)) != string.Empty;
    }

    public int _GetLevel()
    {
        return _Read(_eDateKey.LevelKey);
    }

    public int _GetGauge()
    {
        return _Read(_eDateKey.GaugeKey);
    }

    /// <summary>
    /// Adds pieces (negative spends them). Gained pieces flag the card as new for the mushroom
    /// tab unless it is flagged already; the first pieces of a kind open it and count the
    /// mushroom-collection achievement (index 10).
    /// </summary>
    public void _SetGauge(int gauge)
    {
        bool first = !_Open();
        PlayerPrefs.SetString(_Key(_eDateKey.GaugeKey), (_GetGauge() + gauge).ToString());
        if (gauge <= 0)
            return;
        string[] notice = PlayerPrefs.GetString(_eDateKey.Notice_Mushroom.ToString()).Split(',');
        if (Array.IndexOf(notice, ((int)_number).ToString()) < 0)
            cRoot._GetInst()._GetNotice(_eScenePlace.MushRoom)._AddList((int)_number);
        if (first)
            cRoot._GetInst()._listAch[(int)eAchievement.MushRoomCollection]._AddCount();
    }

    public void _LevelUP()
    {
        PlayerPrefs.SetString(_Key(_eDateKey.LevelKey), (_GetLevel() + 1).ToString());
    }

    /// <summary>
    /// True below the top level (8) when the pieces, coins and force cover the next level's cost
    /// for this card's class (hub only).
    /// </summary>
    public bool _Upgread()
    {
        if (_GetLevel() >= 8)
            return false;
        cMushRoomWindows window = cManagerMainScene._GetInst()._mushroomWindow;
        cMushBuildCost cost = window._GetBuild(window._infomanager._Cardlist[(int)_number]._class, _GetLevel() + 1);
        return _GetGauge() >= cost._pice && cRoot._GetInst()._totalCoin >= cost._NeedGold && cRoot._GetInst()._totalForce >= cost._NeedGem;
    }

    public cMushUpgrade _GetUpgread()
    {
        return _GetUpgread(_GetLevel());
    }

    /// <summary>
    /// Stats of a level: the skill value grows by 5 a level, and each evolution (levels 3 and 6)
    /// allows one more install.
    /// </summary>
    public cMushUpgrade _GetUpgread(int level)
    {
        return new cMushUpgrade(1 + level / 3, 10 + 5 * level);
    }

    /// <summary>
    /// Sprite of the current form: levels 0-2 are form 1, 3-5 form 2, 6-8 form 3.
    /// </summary>
    public string _GetSpriteName()
    {
        return _GetSpriteName(_GetLevel() / 3 + 1);
    }

    /// <summary>
    /// Atlas sprite name of a form, e.g. "Head_1".
    /// </summary>
    public string _GetSpriteName(int state)
    {
        return string.Format("{0}_{1}", _number, state);
    }

    public string _GetSpriteName(cCharacterInfo.eState state)
    {
        return _GetSpriteName((int)state);
    }
}
