/*
 * Sets up the Spiky bar: it unlocks for 150 rubies and has five upgrade rows paid in Force. Its
 * level is saved under SpikyKey.
 */
using UnityEngine;

public class cSpikyInfomation : cBarInfomation
{
    public cSpikyInfomation()
    {
        _Initalization();
    }

    protected override void _Initalization()
    {
        _money = _eMoney.Force;
        _openNeed = 150;
        _number = _eBarNUMBER.Spiky;
        _upgread = new cBarInfomation.cBarUpGread[]
        {
            new cBarInfomation.cBarUpGread(0,8),
            new cBarInfomation.cBarUpGread(30,12),
            new cBarInfomation.cBarUpGread(50,16),
            new cBarInfomation.cBarUpGread(100,20),
            new cBarInfomation.cBarUpGread(200,24)
        };

        string savedLevel = PlayerPrefs.GetString(_eDateKey.SpikyKey.ToString());

        // An empty saved string means the bar is locked at level 0. Any saved value opens it at
        // the parsed level.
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
        string key = string.Format("{0}", _eDateKey.SpikyKey.ToString());
        PlayerPrefs.SetString(key, "0");
    }
    protected override void _UpGread()
    {

        // Because the level rises first, the charge is the new row's price: going from 2 to 3
        // costs 100 Force.
        _level++;
        string key = string.Format("{0}", _eDateKey.SpikyKey.ToString());
        PlayerPrefs.SetString(key, _level.ToString());
        cRoot._GetInst()._SetForce(-_GetUpgread()._GetUpGreadMoney());
    }
}
