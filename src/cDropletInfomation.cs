/*
 * Sets up the Droplet bar: it unlocks for 200 rubies and has five upgrade rows paid in Force. Its
 * damage values are much larger than the other Force bars'. Its level is saved under DropletKey.
 */
using UnityEngine;

public class cDropletInfomation : cBarInfomation
{

    public cDropletInfomation()
    {
        _Initalization();
    }

    protected override void _Initalization()
    {
        _money = _eMoney.Force;
        _openNeed = 200;
        _number = _eBarNUMBER.Droplet;
        _upgread = new cBarInfomation.cBarUpGread[]
        {
            new cBarInfomation.cBarUpGread(0,50),
            new cBarInfomation.cBarUpGread(30,80),
            new cBarInfomation.cBarUpGread(50,110),
            new cBarInfomation.cBarUpGread(100,150),
            new cBarInfomation.cBarUpGread(200,200)
        };

        string savedLevel = PlayerPrefs.GetString(_eDateKey.DropletKey.ToString());

        // No saved string means the bar is locked at level 0. Any saved value opens the bar at the
        // parsed level.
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
        string key = string.Format("{0}", _eDateKey.DropletKey.ToString());
        PlayerPrefs.SetString(key, "0");
    }
    protected override void _UpGread()
    {

        // The level is incremented before the charge, so moving from 3 to 4 takes row 4's price of
        // 200 Force.
        _level++;
        string key = string.Format("{0}", _eDateKey.DropletKey.ToString());
        PlayerPrefs.SetString(key, _level.ToString());
        cRoot._GetInst()._SetForce(-_GetUpgread()._GetUpGreadMoney());
    }
}
