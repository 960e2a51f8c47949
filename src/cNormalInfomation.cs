/*
 * Sets up the Normal bar: its unlock price is 0 rubies, and its upgrades cost coins rather than
 * Force. Its level is saved under NormalKey.
 */
using UnityEngine;

public class cNormalInfomation : cBarInfomation
{

    public cNormalInfomation()
    {
       
        _Initalization();
    }

    protected override void _Initalization()
    {
        _money = _eMoney.Momey;
        // With a price of 0, _IsBarBuy is true whenever the ruby total is zero or more.
        _openNeed = 0;
        _upgread = new cBarInfomation.cBarUpGread[]
        {
            new cBarInfomation.cBarUpGread(0,10),
            new cBarInfomation.cBarUpGread(5000,15),
            new cBarInfomation.cBarUpGread(10000,20),
            new cBarInfomation.cBarUpGread(25000,25),
            new cBarInfomation.cBarUpGread(50000,30)
        };
        _number = _eBarNUMBER.Normal;

        string savedLevel = PlayerPrefs.GetString(_eDateKey.NormalKey.ToString());

        // Nothing saved means the bar is locked at level 0. Any saved value unlocks it at that
        // level.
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
        string key = string.Format("{0}", _eDateKey.NormalKey.ToString());
        PlayerPrefs.SetString(key, "0");
    }

    protected override void _UpGread()
    {
        
        // The level rises before the charge, so going from 0 to 1 costs row 1's 5000 coins through
        // _SetCoin.
        _level++;
        string key = string.Format("{0}", _eDateKey.NormalKey.ToString());
        PlayerPrefs.SetString(key, _level.ToString());
        cRoot._GetInst()._SetCoin(-_GetUpgread()._GetUpGreadMoney());

    }
}
