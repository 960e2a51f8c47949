/*
 * Labels and a button for a bar upgrade popup. _Close destroys the top of the back-key stack and
 * does nothing when the stack is empty.
 */
using UnityEngine;

public class cPopupBarUpgread : MonoBehaviour
{
 
    public UILabel _lavel;
    public UILabel _increment;
    public UILabel _gold;
    public UILabel _special;
    public UIButton _upgreadButton;
    public UILabel _upgread;
   
    public void _UpGread()
    {
        
    }

   
    public void _Close()
    {
        if (cPopupAndBackKey._GetInst()._stackObject.Count >= 1)
            GameObject.DestroyObject(cPopupAndBackKey._GetInst()._stackObject.Pop());
    }
}
