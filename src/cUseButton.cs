/*
 * Holds a reference to the use button's label, set in the inspector.
 */
using UnityEngine;

public class cUseButton : MonoBehaviour
{
    public UILabel _LableUse;
    private void OnClick()
    {
        
    }

    private void _UseSwap()
    {
    }

}
