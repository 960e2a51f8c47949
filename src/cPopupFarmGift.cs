/*
 * Reveals the cards gained from a farm culture one at a time. _Init builds hidden copies of each
 * reward card and plays the box animation; Update waits until the sprite animation reaches frame
 * 5, shows the next card and then disables itself. Each _TouchAndReStart hides the shown card,
 * replays the effects and enables Update again. After the last card, one touch spreads all cards
 * out with SpringPosition and the next touch closes the popup.
 */
using UnityEngine;
using System.Collections;

public class cPopupFarmGift : MonoBehaviour
{
    public Animator _Animator_Box;
    public UILabel _labelResiduumCardCount;
    public UILabel _labelGetCardCount;
    public UILabel _labelName;
    public UI2DSpriteAnimation _ani;
    public UIButton _touchBackGround;
    public TweenPosition _upeffect;
    GameObject[] _listobj;
    public GameObject _topborder;
    /// <summary>
    /// Count of cards revealed so far; one past the card count marks the final layout.
    /// </summary>
    int _index;
    void Start()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._UI_GetItem);
    }
    /// <summary>
    /// Each copy starts at (0, 185), scaled 1.5, with no collider, its spring disabled and hidden,
    /// and its gauge set to the piece count.
    /// </summary>
    public void _Init(cFarmManager.cCulture culture)
    {
        _labelGetCardCount.text = "+" + culture._GetPices().ToString();
        _labelGetCardCount.gameObject.SetActive(false);
        cRoot._GetInst()._listAch[(int)eAchievement.Farm]._AddCount();
        cManagerMainScene._GetInst()._farmManager._RollBack();
        _listobj = new GameObject[culture._GetList().Length];
        for (int i = 0; i < _listobj.Length; i++)
        {
            int n = (int)culture._GetList()[i]._GetReward();
            GameObject obj = Instantiate(cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[n].gameObject, transform);
            obj.GetComponent<BoxCollider2D>().enabled = false;
            obj.AddComponent<SpringPosition>().enabled = false;
            obj.transform.localPosition = new Vector2(0, 185);
            obj.transform.localScale = new Vector2(1.5f, 1.5f);
            obj.GetComponent<BoxCollider2D>().enabled = false;
            obj.GetComponent<cMushRoom>()._Init();
            obj.GetComponent<cMushRoom>()._infobase._SetGauge(culture._GetPices());
            obj.GetComponent<cMushRoom>()._Init();
            obj.SetActive(false);
            _listobj[i] = obj;
            cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[n]._Init();
            cManagerMainScene._GetInst()._farmManager._ExcDelete();
        }
        _labelResiduumCardCount.text = _listobj.Length.ToString();
        _CardPosSetting();
        _touchBackGround.enabled = false;
        _upeffect.gameObject.SetActive(false);
        // The up effect appears one second after the box starts showing.
        _Animator_Box.SetTrigger("_Show");
        StartCoroutine(_IDelay(_upeffect.gameObject, 1.0f));
    }
    void Update()
    {
        // Acts once per reveal: enabled turns false on the first frame at or past 5, whether or
        // not a card was left.
        if (_ani.frameIndex >= 5)
        {
            if(_index < _listobj.Length)
            {
                GameObject obj = _listobj[_index];
                _labelName.text = NameSetting(obj.GetComponent<cMushRoom>()._number);
                _labelName.gameObject.SetActive(true);
                obj.SetActive(true);
                _touchBackGround.enabled = true;
                _index++;
                cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._UI_Get);
                _labelGetCardCount.gameObject.SetActive(true);
                _labelResiduumCardCount.text = (_listobj.Length - _index).ToString();
            }
            enabled = false;
        }
    }
    public void _TouchAndReStart()
    {
        _touchBackGround.enabled = false;
        _labelGetCardCount.gameObject.SetActive(false);
        _labelName.gameObject.SetActive(false);
        enabled = true;
        // With three cards the index is 3 after the last reveal; that touch lays out all cards and
        // makes it 4, and the next touch, with 4 ≥ 3 + 1, pops and destroys the popup.
        if (_index >= _listobj.Length + 1)
        {
            Destroy(cPopupAndBackKey._GetInst()._stackObject.Pop());
        }
        if (_index >= _listobj.Length)
        {
            for (int i = 0; i < _listobj.Length; i++)
            {
                _listobj[i].gameObject.SetActive(true);
                _listobj[i].GetComponent<SpringPosition>().enabled = true;
            }
            _index++;

            _touchBackGround.enabled = true;
            _topborder.SetActive(true);
            _Animator_Box.SetTrigger("_Close");
            return;
        }
        _listobj[_index - 1].SetActive(false);
        _Animator_Box.SetTrigger("_Open");
        // The up effect waits 0.4 seconds when the next card is the last, otherwise 0.2.
        if (_index == _listobj.Length - 1)
        {
            StartCoroutine(_IDelay(_upeffect.gameObject, 0.4f));
        }
        else
        {
            StartCoroutine(_IDelay(_upeffect.gameObject, 0.2f));
        }
        // The box gets its close trigger when the card about to appear is the last.
        if (_index + 1 >= _listobj.Length)
        {
            _Animator_Box.SetTrigger("_Close");
            
        }
        _upeffect.enabled = true;
        _upeffect.ResetToBeginning();
        _upeffect.GetComponent<TweenScale>().ResetToBeginning();
        _upeffect.GetComponent<TweenScale>().enabled = true;
        _upeffect.GetComponent<TweenScale>().ResetToBeginning();
        _ani.enabled = true;
        _ani.ResetToBeginning();
        _ani.gameObject.SetActive(false);
    }
    /// <summary>
    /// Spreads cards along y = 145. Two cards: x = -325 / 2 = -162 puts the first at -162, then x
    /// becomes 324 and the second lands at 162. Three cards land at -325, 0 and 325. One card, or
    /// any other count, leaves every card at (0, 145).
    /// </summary>
    void _CardPosSetting()
    {
        Vector3 pos = new Vector3(0, 145.0f);
        int x = -325;
        for (int i = 0; i < _listobj.Length; i++)
        {
            switch (_listobj.Length)
            {
                case 1:

                    break;
                case 2:
                    x /= 2;
                    pos += new Vector3(x, 0);
                    x *= 4;
                    x *= -1;

                    break;
                case 3:
                    pos += new Vector3(x, 0);
                    if(x < 0)
                    {
                        x *= -1;
                    }
                    break;
            }
            _listobj[i].transform.localScale = new Vector2(1.25f, 1.25f);
            _listobj[i].GetComponent<SpringPosition>().target = pos;
            _listobj[i].GetComponent<SpringPosition>().strength = 3.0f;
            
        }
    }
    public void _TweenEndUPEvent(GameObject r, GameObject l)
    {
        r.gameObject.SetActive(false);
        l.gameObject.SetActive(true);
    }
    /// <summary>
    /// Activates obj after the given number of seconds.
    /// </summary>
    IEnumerator _IDelay(GameObject obj, float time)
    {
        yield return new WaitForSeconds(time);

        obj.SetActive(true);
    }
    string NameSetting(_eMushRoomNUMBER number)
    {
        // The word key is # plus the mushroom enum name plus Name, followed by the mushroom word.
        return LanguageManager.GetInstance().GetWord("#" + number.ToString() + "Name") + " " + LanguageManager.GetInstance().GetWord("#Mushroom");
    }
}
