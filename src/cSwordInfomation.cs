/*
 * Sets up the Sword bar: it unlocks for 250 rubies and has five upgrade rows paid in Force. Its
 * level is saved under SwordKey.
 */
using UnityEngine;

public class cSwordInfomation : cBarInfomation
{
    public cSwordInfomation()
    {
        _Initalization();
    }

    protected override void _Initalization()
    {
        _money = _eMoney.Force;
        _openNeed = 250;
        _number = _eBarNUMBER.Sword;
        _upgread = new cBarInfomation.cBarUpGread[]
        {
            new cBarInfomation.cBarUpGread(0,5),
            new cBarInfomation.cBarUpGread(30,8),
            new cBarInfomation.cBarUpGread(50,11),
            new cBarInfomation.cBarUpGread(100,15),
            new cBarInfomation.cBarUpGread(200,20)
        };

        string savedLevel = PlayerPrefs.GetString(_eDateKey.SwordKey.ToString());

        // With nothing saved, the bar is locked at level 0. Any saved value unlocks it at the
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
        string key = string.Format("{0}", _eDateKey.SwordKey.ToString());
        PlayerPrefs.SetString(key, "0");
    }
    protected override void _UpGread()
    {

        // The level goes up before the charge, so going from 1 to 2 takes row 2's price of 50
        // Force.
        _level++;
        string key = string.Format("{0}", _eDateKey.SwordKey.ToString());
        PlayerPrefs.SetString(key, _level.ToString());
        cRoot._GetInst()._SetForce(-_GetUpgread()._GetUpGreadMoney());
    }
}
