/*
 * Places tappable exclamation markers for tutorial steps and turns a tap on one into either a
 * tutorial popup or the next step. cTutorialBase builds the marker, gives it a collider and a
 * cTutorialinfo that points back to the entry, and picks where its popup will be parented. Each
 * frame, cTutorialSub raycasts from the mouse; a hit on an "ExcObj" object plays a sound, removes
 * the entry from _tutorial._list and destroys the marker. _KeyClear writes a PlayerPrefs flag for
 * the entry's scene place.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using EnemyData;
using UnityEngine.Purchasing;


public class cTutorialBase
{
    public string _tip;
    public  cManagerMainScene.cExclamation _exc;
    public Transform _parent;
    public _eScenePlace _place;
    public int _ruby = 5;
    string _key;

    /// <summary>
    /// pos is local to parent. The box collider is 3 units in local space, so at scale 75 it spans
    /// about 3 × 75 = 225 parent units per side.
    /// </summary>
    public cTutorialBase(string tip, Transform parent , Vector2 pos, _eScenePlace place)
    {

        _exc = new cManagerMainScene.cExclamation();
        _exc._GetObj().transform.parent = parent.transform;

        _exc._GetObj().transform.localPosition = pos;
        _exc._GetObj().transform.localScale = new Vector3(75,75);
        _exc._GetObj().AddComponent<BoxCollider>().size = new Vector2(3, 3);
        // This back-reference is how cTutorialSub gets from a hit collider back to its
        // cTutorialBase entry.
        _exc._GetObj().AddComponent<cTutorialinfo>()._base = this;
        _tip = tip;
        // When the main scene is loaded, the popup goes under its scroll list at index (int)place;
        // otherwise it goes under the game UI manager.
        if (cManagerMainScene._GetInst() != null)
        {
            _parent = cManagerMainScene._GetInst()._ScrollList[(int)place].transform;
        }
        else
        {
            _parent = cGameUIManager._GetInst().transform;
        }
        _place = place;

    }
    public void _KeyClear()
    {
        // The key joins the two enum names, as in "Tutorial" followed by the place's name; the
        // stored value is "true".
        PlayerPrefs.SetString(String.Format("{0}{1}", _eDateKey.Tutorial, _place), "true");
    }
}
public class cTutorialSub : MonoBehaviour
{
    public cTutorial _tutorial;
    Vector2 pos;
    Ray2D ray = new Ray2D();
    RaycastHit2D hit;
    void Update()
    {

        pos = UICamera.mainCamera.ScreenToWorldPoint(Input.mousePosition);
        RaycastHit hit = new RaycastHit();
        Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
        // Physics.Raycast is the 3D one, so it only finds markers through the BoxCollider added in
        // cTutorialBase.
        if (Input.GetMouseButtonDown(0)&&Physics.Raycast(ray,out hit,Mathf.Infinity))
        {
            if (hit.collider.tag == "ExcObj")
            {
                // A live cMainGame means the tap happened in game; otherwise the main-scene branch
                // below runs.
                if(cMainGame._GetInst()!=null)
                {
                    cMainGame._GetInst()._ManagerSound._GetSound().PlayOneShot(_tutorial._uitutoclip);
                    // For indices 2 through 11 the marker is dismissed with no popup and _NextStep is
                    // called, and this component stays enabled for further taps.
                    if (_tutorial._index == 2 || _tutorial._index == 3 || _tutorial._index == 4 || _tutorial._index == 5 || _tutorial._index == 6 || _tutorial._index == 7 || _tutorial._index == 8 || _tutorial._index == 9 || _tutorial._index == 10 || _tutorial._index == 11)
                    {
                        // The Remove result is ignored, and the marker is destroyed either way.
                        if (_tutorial._list.Remove(hit.collider.GetComponent<cTutorialinfo>()._base) == true)
                        {
                        }
                        DestroyObject(hit.collider.gameObject);
                        _tutorial._NextStep();
                    }
                    else
                    {
                        // The popup is given a reference to this component, and disabling it stops
                        // taps from being handled while the popup is open.
                        _CreatePopup(hit.collider.GetComponent<cTutorialinfo>()._base);
                        this.enabled = false;

                        if (_tutorial._list.Remove(hit.collider.GetComponent<cTutorialinfo>()._base) == true)
                        {
                        }
                        DestroyObject(hit.collider.gameObject);
                      
                    }
                }
                else
                {
                    cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(_tutorial._uitutoclip);
                    _CreatePopup(hit.collider.GetComponent<cTutorialinfo>()._base);

                    if (_tutorial._list.Remove(hit.collider.GetComponent<cTutorialinfo>()._base) == true)
                    {
                    }
                    DestroyObject(hit.collider.gameObject);

                    // Only the main-scene branch switches the NGUI event type to UI_2D.
                    UICamera.eventHandler.eventType = UICamera.EventType.UI_2D;
                    this.enabled = false;
                }
           
            }
        }
    }
    /// <summary>
    /// Clones the popup template under the entry's _parent, fills in the tip text and both
    /// back-references, centres it, and pushes it onto the back-key stack.
    /// </summary>
    void _CreatePopup(cTutorialBase tutorial)
    {
        GameObject popup = Instantiate(_tutorial._popupTutorial.gameObject, tutorial._parent);
        popup.GetComponent<cPopupTutorial>()._labelstate.text = tutorial._tip;
        popup.GetComponent<cPopupTutorial>()._tutorialsub = this;
        popup.GetComponent<cPopupTutorial>()._tutorialbase = tutorial;
        popup.transform.localPosition = new Vector3(0, 0);
        popup.SetActive(true);
        cPopupAndBackKey._GetInst()._stackObject.Push(popup);

    }

}
public class cTutorialinfo : MonoBehaviour
{
    public cTutorialBase _base;

}
