using System.Collections.Generic;

/// <summary>
/// Holds one cCharacterInfoBase per mushroom kind, indexed by _eMushRoomNUMBER. It is a plain
/// object made on first use, so the hub, the stage and CloudVariables all reach it through
/// _GetInst() without it being placed in a scene.
/// </summary>
public class cCharacterInfoManager
{
    static cCharacterInfoManager _inst;
    List<cCharacterInfoBase> _list = new List<cCharacterInfoBase>();

    public static cCharacterInfoManager _GetInst()
    {
        if (_inst == null)
        {
            _inst = new cCharacterInfoManager();
        }
        return _inst;
    }

    cCharacterInfoManager()
    {
        for (int i = 0; i < (int)_eMushRoomNUMBER.NULL; i++)
        {
            _list.Add(new cCharacterInfoBase((_eMushRoomNUMBER)i));
        }
    }

    public cCharacterInfoBase _GetMushRoomInfo(int number)
    {
        return _list[number];
    }

    public cCharacterInfoBase _GetMushRoomInfo(_GAMECHARCTER character)
    {
        return _list[(int)character];
    }
}
