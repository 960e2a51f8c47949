/*
 * The unlock prompt for a bar. cBarManager._Buy sets its text and _info. On buy, it checks again,
 * swaps to the bar, marks the bar bought and takes the ruby price. Closing or buying destroys the
 * top of the back-key stack, if that stack has any entries.
 */
using UnityEngine;

public class cPopupBarBuy : MonoBehaviour
{
    public UILabel _statelabel;
    public UILabel _OpenLabel;
    public cBarInfo _info;
    public void _Initialization(string label,string open)
    {
        _statelabel.text = label;
        _OpenLabel.text = open;
    }
    public void _Close()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot
            (cManagerMainScene._GetInst()._OkButton);
        if (cPopupAndBackKey._GetInst()._stackObject.Count >= 1)
            GameObject.DestroyObject(cPopupAndBackKey._GetInst()._stackObject.Pop());
    }

    public void _Buy()
    {
        // If this check fails, nothing happens and the popup stays open.
        if (_info._IsBuy())
        {
            cManagerMainScene._GetInst()._barManager._Swap(_info);
            _info._Buy();
            cRoot._GetInst()._SetRuby(-_info._GetBarInfomation()._OpenMoney());
            
            if (cPopupAndBackKey._GetInst()._stackObject.Count >= 1)
                GameObject.DestroyObject(cPopupAndBackKey._GetInst()._stackObject.Pop());
        }
       
    }
   
}
