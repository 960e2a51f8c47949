/*
 * Models a bar that can be unlocked and upgraded. Each subclass supplies a table of upgrade rows,
 * the currency used for upgrades, a ruby unlock price and a saved level. This base class checks
 * affordability against the totals held by cRoot. _BarBuy and _LevelUp only forward to the
 * subclass hooks and check nothing, so callers test _IsBarBuy or _IsUpgread first.
 */
using UnityEngine;

[SerializeField] //직렬화
public abstract class cBarInfomation
{
    /// <summary>
    /// One upgrade row: the price to reach this level and the damage that level gives.
    /// </summary>
    public class cBarUpGread
    {
        private int _needUpGreadMoney;
        private int _Damager;

        public cBarUpGread(int needUpGreadMoney, int damager)
        {
            _needUpGreadMoney = needUpGreadMoney;
            _Damager = damager;
        }

        public int _GetUpGreadMoney()
        {
            return _needUpGreadMoney;
        }
        public int _GetDamager()
        {
            return _Damager;
        }



    }

    protected int _openNeed = 0;
    protected bool _open = false;
    protected int _level = 0;
    protected abstract void _Initalization();
    protected abstract void _UpGread();
    protected abstract void _Buy();
   
    protected _eBarNUMBER _number;
    public _eMoney _money;
    protected cBarUpGread[] _upgread;
    /// <summary>
    /// Indexes the table directly, so level must lie between 0 and _GetVectorCount() minus 1.
    /// </summary>
    public cBarUpGread _GetUpgread(int level)
    {
        return _upgread[level];
    }
    public cBarUpGread _GetUpgread()
    {
        return _upgread[_level];
    }

    public bool _IsBarBuy()
    {
        if (cRoot._GetInst()._totalRuby >= _openNeed)
        {
            return true;
        }

        return false;
    }

    public void _BarBuy()
    {
        _Buy();
    }
    public int _OpenMoney()
    {
        return _openNeed;
    }
    public int _GetLevel()
    {
        return _level;
    }
    public int _GetVectorCount()
    {
        return _upgread.Length;
    }

    public _eBarNUMBER _GetNumber()
    {
        return _number;
    }
    public bool _Open()
    {
        return _open;
    }
    /// <summary>
    /// The price checked is the next row's. With five rows at level 1, it compares the total
    /// against row 2's price. At level 4 no row follows, so the result is false. Any currency other
    /// than Momey or Force also gives false.
    /// </summary>
    public bool _IsUpgread()
    {
        if (_level < _upgread.Length - 1)
        {
            switch (_money)
            {
                case _eMoney.Momey:
                    {
                        if (cRoot._GetInst()._totalCoin >= _GetUpgread(_level + 1)._GetUpGreadMoney())
                        {
                            return true;

                        }
                    }
                    break;

                case _eMoney.Force:
                    {
                        if (cRoot._GetInst()._totalForce >= _GetUpgread(_level + 1)._GetUpGreadMoney())
                        {
                            return true;

                        }
                    }
                    break;
            }
        }
        else //최max레벨
        {
           
        }

        return false;
        
    }

    public void _LevelUp()
    {
        _UpGread();
    }
}
