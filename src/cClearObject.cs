/*
 * Holds the icon, count label and check object of one clear-screen entry.
 */
using UnityEngine;

public class cClearObject : MonoBehaviour
{
    public UISprite _icon;
    public UILabel _labelCount;

    public GameObject _objcheck;
}
