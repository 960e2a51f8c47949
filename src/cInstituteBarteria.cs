/*
 * On click, plays the back sound, shows this entry in the institute panel, and removes its number
 * from the Barteria notice list.
 */
using UnityEngine;

public class cInstituteBarteria : cButtonPress{

    public eBarteriaNUMBER _number;
    public GameObject _objectBarteria;
    void OnClick()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._UI_BackRAP);
       cManagerMainScene._GetInst()._barteriamanager._ClickFunction(this);
       cRoot._GetInst()._GetNotice(_eScenePlace.Barteria)._DeleteList((int)_number);
    }
  
}
