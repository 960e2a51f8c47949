using UnityEngine;

/// <summary>
/// The evolution popup (prefab 104.PopupEvolution) showing the evolved card under _createtransform.
/// </summary>
public class cPopupEvolution : MonoBehaviour
{
    public Transform _createtransform;

    public void _Close()
    {
        cPopupAndBackKey._GetInst()._Close(gameObject);
    }
}
