/*
 * Sets up the Lightning bar: it unlocks for 150 rubies and has five upgrade rows paid in Force.
 * Its enum number is Electricity, but its level is saved under LightningKey.
 */
using UnityEngine;

public class cLightningInfomation : cBarInfomation
{
    public cLightningInfomation()
    {
        _Initalization();
    }

    protected override void _Initalization()
    {
        _money = _eMoney.Force;
        _openNeed = 150;
        _number = _eBarNUMBER.Electricity;
        _upgread = new cBarInfomation.cBarUpGread[]
        {
            new cBarInfomation.cBarUpGread(0,10),
            new cBarInfomation.cBarUpGread(30,15),
            new cBarInfomation.cBarUpGread(50,20),
            new cBarInfomation.cBarUpGread(100,25),
            new cBarInfomation.cBarUpGread(200,30)
        };

        string savedLevel = PlayerPrefs.GetString(_eDateKey.LightningKey.ToString());

        // A missing saved value leaves the bar locked at level 0. Any saved value unlocks it at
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
        string key = string.Format("{0}", _eDateKey.LightningKey.ToString());
        PlayerPrefs.SetString(key, "0");
    }
    protected override void _UpGread()
    {

        // The level goes up first, so the new row's price is charged: going from 0 to 1 takes 30
        // Force.
        _level++;
        string key = string.Format("{0}", _eDateKey.LightningKey.ToString());
        PlayerPrefs.SetString(key, _level.ToString());
        cRoot._GetInst()._SetForce(-_GetUpgread()._GetUpGreadMoney());
    }
}
