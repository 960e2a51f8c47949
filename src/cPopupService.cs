/*
 * Runs a two-part agreement popup, with a service toggle and an information toggle tracked in
 * _ischeck at index 0 and 1, and shows _LabelAll only when both are on. Agreement is written to
 * PlayerPrefs under the ServiceAgree key and to cRoot when both boxes are checked or the all
 * button is pressed. How the popup leaves depends on _homescene: without it the popup closes
 * through cPopupAndBackKey._Close, and with it the object is hidden or the app quits.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class cPopupService : MonoBehaviour {

    public cHomScene _homescene;
    public GameObject _LabelAll;

    /// <summary>
    /// Index 0 mirrors the service object and index 1 the information object; both start false.
    /// </summary>
    bool[] _ischeck = new bool[2];

    public void _ButtonService(GameObject obj)
    {
        if (!obj.activeSelf)
        {
            _ischeck[0] = true;
            obj.SetActive(true);
        }
        else
        {
            _ischeck[0] = false;
            obj.SetActive(false);
        }

        _LabelAll.SetActive(false);
        // Example: service on with information still off leaves the label hidden; turning
        // information on afterwards shows it.
        if (_ischeck[0] && _ischeck[1])
        {
            _LabelAll.SetActive(true);
        }
    }
    public void _ButtonInformation(GameObject obj)
    {
        if (!obj.activeSelf)
        {
            _ischeck[1] = true;
            obj.SetActive(true);
        }
        else
        {
            _ischeck[1] = false;
            obj.SetActive(false);
        }

        _LabelAll.SetActive(false);
        if (_ischeck[0] && _ischeck[1])
        {
            _LabelAll.SetActive(true);
        }
    }

    public void _ButtonAll(GameObject obj1, GameObject obj2)
    {
        obj1.SetActive(true);
        obj2.SetActive(true);
        _LabelAll.SetActive(true);

        string tempkey = _eDateKey.ServiceAgree.ToString();

        PlayerPrefs.SetString(tempkey, "true");

        cRoot._GetInst()._isServiceTrue = true;

        if (_homescene == null)
            cPopupAndBackKey._GetInst()._Close(this.gameObject);
        else
            StartCoroutine(_IHideAfterDelay());
    }

    public void _ButtonStart()
    {
        // Checking only the service box sets the cRoot flag for this session without writing
        // PlayerPrefs; checking both boxes also saves it.
        if (_ischeck[0])
        {
            cRoot._GetInst()._isServiceTrue = true;  //무조건 이용약간 도달하도록
        }
        if (_ischeck[0] && _ischeck[1])
        {
            string tempkey = _eDateKey.ServiceAgree.ToString();

            PlayerPrefs.SetString(tempkey, "true");

            cRoot._GetInst()._isServiceTrue = true;
        }


        if (_homescene == null)
            cPopupAndBackKey._GetInst()._Close(this.gameObject);
        else
        {
            gameObject.SetActive(false);
        }
    }

    public void _ButtonClose()
    {
        if (_homescene == null)
            cPopupAndBackKey._GetInst()._Close(this.gameObject);
        else
        {
            Application.Quit();
        }
    }

    /// <summary>
    /// Shows the all label for one second before hiding the popup; WaitForSeconds uses scaled time,
    /// so the wait stalls while timeScale is 0.
    /// </summary>
    IEnumerator _IHideAfterDelay()
    {
        _LabelAll.SetActive(true);

        yield return new WaitForSeconds(1);

        gameObject.SetActive(false);
    }
}
