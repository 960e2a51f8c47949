/*
 * Sets up the Bat bar: it unlocks for 300 rubies and has five upgrade rows paid in Force. Its
 * level is saved as a string under BatKey.
 */
using UnityEngine;

public class cBatInfomation : cBarInfomation
{
    public cBatInfomation()
    {
        _Initalization();
    }

    protected override void _Initalization()
    {
        _money = _eMoney.Force;
        _openNeed = 300;
        _number = _eBarNUMBER.Bat;
        _upgread = new cBarInfomation.cBarUpGread[]
        {
            new cBarInfomation.cBarUpGread(0,6),
            new cBarInfomation.cBarUpGread(30,8),
            new cBarInfomation.cBarUpGread(50,10),
            new cBarInfomation.cBarUpGread(100,12),
            new cBarInfomation.cBarUpGread(200,15)
        };

        string savedLevel = PlayerPrefs.GetString(_eDateKey.BatKey.ToString());

        // An empty saved string means the bar was never bought. Any stored value sets the level
        // and also marks the bar open, which is why _Buy writes "0". A stored value that is not a
        // number makes int.Parse throw.
        if (savedLevel == string.Empty)
        {
            _level = 0;
        }
        else
        {
            _level = int.Parse(savedLevel);
            _open = true;
        }

    }
    protected override void _Buy()
    {
        _open = true;
        string key = string.Format("{0}", _eDateKey.BatKey.ToString());
        PlayerPrefs.SetString(key, "0");
    }
    protected override void _UpGread()
    {

        // The level rises before the charge, so the price taken is the new row's: going from 1 to
        // 2 costs 50 Force.
        _level++;
        string key = string.Format("{0}", _eDateKey.BatKey.ToString());
        PlayerPrefs.SetString(key, _level.ToString());
        cRoot._GetInst()._SetForce(-_GetUpgread()._GetUpGreadMoney());
    }
}
