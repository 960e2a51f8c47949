/*
 * Drives one mushroom card in the mushroom window, both its on-screen display and its moves
 * between the card deck, the battle deck and job slots. `_Init` fills the labels and gauge from a
 * `cCharacterInfoBase` looked up by `_number`. `OnClick` opens a single shared click overlay,
 * holding a clone of this card, whose buttons are wired by name back to `_DeckBattleAdd`,
 * `_DeckIdleAdd` or `_CreateInfoPopup`. The `_belong` state picks each branch, and the window's
 * `_GridAdd` returns the next state. The job methods keep the matching card-deck entry in
 * `_Cardlist` (indexed by `_number`) in step with this card.
 */
using UnityEngine;

public class cMushRoom : MonoBehaviour
{
    public UILabel _LabelInstall;
    public UILabel _LabelLevel;
    public UILabel _LabelGauge;
    public UISprite _Spritemushimage;

    public UISprite _SpriteGauge;

    public GameObject _ObjectArrow;


    /// <summary>
    /// Passed to `_GetBuild` with the level to find the piece count the gauge is measured against.
    /// </summary>
    public _eCardClass _class;

    public cCharacterInfoBase _infobase;

    /// <summary>
    /// Placement state that picks the `OnClick` branch; job states also hide the card at the end of
    /// `_Init`.
    /// </summary>
    public _MushRoomBelong _belong;
    /// <summary>
    /// Used as an index into `_Cardlist`, the info lookup and the notice list, so these must share
    /// the same numbering.
    /// </summary>
    public _eMushRoomNUMBER _number;

    public Vector2 _transoldPos;
    public  Transform _transGrid;
    public UILabel _LabelState;

    /// <summary>
    /// When true, `OnClick` returns at once, so cards in the job deck never open the overlay,
    /// scroll or clear notices.
    /// </summary>
    public bool _isJobDeck = false;
   
    void Awake()
    {
        // Captured before anything can move the card, so `OnClick` can place the card-deck overlay
        // at the card's original grid spot.
        _transGrid = this.transform.parent;
        _transoldPos = this.transform.localPosition;
    }

    public void _Init()
    {
       
        // Info is fetched only when none was assigned beforehand, so a preset `_infobase` is kept.
        if (_infobase == null)
            _infobase = cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_number);



        _infobase._Initialization();

        // An unopened card is deactivated but still gets its labels filled below; `_LabelState` is
        // null-checked here only.
        if (_infobase._Open())
        {
            this.gameObject.SetActive(true);
           
        }
        else
        {
            this.gameObject.SetActive(false);
           
            if (_LabelState != null)
                _LabelState.text = LanguageManager.GetInstance().GetWord("#NotAcquired");
        }
        _LabelInstall.text = string.Format("{0}{1}{2}", _infobase._GetUpgread()._installIf.ToString(), "/", _infobase._GetUpgread()._installIf.ToString());
        // Level is shown one-based: a stored level of 0 displays as Lv1.
        _LabelLevel.text = string.Format("{0}{1}",LanguageManager.GetInstance().GetWord("#Lv"), (_infobase._GetLevel() + 1).ToString());
        _Spritemushimage.spriteName = _infobase._GetSpriteName();
        _LabelGauge.text = _infobase._GetGauge().ToString();

        //만랩은 노란색 게이지
        if (_infobase._GetLevel() + 1 >= 9)
        {
            _LabelGauge.text = string.Format("{0}{1}{2}", _infobase._GetGauge().ToString(), "/", cManagerMainScene._GetInst()._mushroomWindow._GetBuild(_class, _infobase._GetLevel()) ._pice.ToString());

            _SpriteGauge.fillAmount = (float)_infobase._GetGauge() / cManagerMainScene._GetInst()._mushroomWindow._GetBuild(_class,_infobase._GetLevel() )._pice;
            _SpriteGauge.spriteName = "Character4";
            _ObjectArrow.SetActive(false);
        }
        else
        {
            // Below maximum, the gauge is measured against the next level's `_pice`. For example,
            // stored level 3, gauge 5 and next `_pice` 10 give "5/10" and fill 0.5, so
            // "Character4" is used with no arrow. A gauge of 10 gives fill 1.0, so "Character3" is
            // used and the arrow is shown.
            _LabelGauge.text = string.Format("{0}{1}{2}", _infobase._GetGauge().ToString(), "/", cManagerMainScene._GetInst()._mushroomWindow._GetBuild(_class, _infobase._GetLevel() + 1)._pice.ToString());

            _SpriteGauge.fillAmount = (float)_infobase._GetGauge() / cManagerMainScene._GetInst()._mushroomWindow._GetBuild(_class,_infobase._GetLevel()+1)._pice;

            if (_SpriteGauge.fillAmount >= 1.0f)
            {
                _SpriteGauge.spriteName = "Character3";
                _ObjectArrow.SetActive(true);
            }
            else
            {
                _SpriteGauge.spriteName = "Character4";
                _ObjectArrow.SetActive(false);
            }
        }

        // Runs after the open check, so a card placed in a job is hidden even when it is open.
        if (_belong == _MushRoomBelong.JobWorking|| _belong == _MushRoomBelong.JobWaiting)
        {
            this.gameObject.SetActive(false);
        }

    }

    public void _WaitingWork()
    {
      
        // Hides the gauge's parent object on this card only.
        _SpriteGauge.parent.gameObject.SetActive(false);

        _belong = _MushRoomBelong.JobWaiting;

        // The card-deck entry with the same `_number` is updated too, so both views agree on
        // state, label and visibility.
        cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[(int)_number]._belong = _MushRoomBelong.JobWaiting;
        cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[(int)_number]._LabelState.text = LanguageManager.GetInstance().GetWord("#JobIdle");



        cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[(int)_number].gameObject.SetActive(false);

    }


    /// <summary>
    /// Ends a job: the card-deck entry is shown again as idle, and this job-side object is
    /// destroyed, so nothing should use it after this call.
    /// </summary>
    public void _JobStopWork()
    {

        _belong = _MushRoomBelong.CardDeck;

        cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[(int)_number]._belong = _MushRoomBelong.CardDeck;
        cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[(int)_number]._LabelState.text = LanguageManager.GetInstance().GetWord("#Idle");


        cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[(int)_number].gameObject.SetActive(true);



        GameObject.Destroy(this.gameObject);

    }
    public void _JobWaitWork()
    {
        _belong = _MushRoomBelong.JobWaiting;

        cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[(int)_number]._belong = _MushRoomBelong.JobWaiting;
        cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[(int)_number]._LabelState.text = LanguageManager.GetInstance().GetWord("#JobIdle");


        cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[(int)_number].gameObject.SetActive(false);

       
      
    }


    public void _StartWork()
    {
        _belong = _MushRoomBelong.JobWorking;

        cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[(int)_number]._belong = _MushRoomBelong.JobWorking;
        cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[(int)_number]._LabelState.text = LanguageManager.GetInstance().GetWord("#JobStart");


        cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[(int)_number].gameObject.SetActive(false);

        // Starting work also clears this card's pending mushroom notice.
        cRoot._GetInst()._GetNotice(_eScenePlace.MushRoom)._DeleteList((int)_number);
    }


    void OnClick()
    {

        if (_isJobDeck)
            return;

        //사운드 
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);

        //알림 없에자 
        cRoot._GetInst()._GetNotice(_eScenePlace.MushRoom)._DeleteList((int)_number);


        if (_belong == _MushRoomBelong.CardDeck)
        {
           
            // A true result from `_ReSet` ends the click here, with no overlay and no scroll.
            if (cManagerMainScene._GetInst()._mushroomWindow._ReSet())
                return;


            // Only one overlay is tracked, so the previous one is destroyed before a new one is
            // made.
            if (cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject != null)
            {
                //지운다
                GameObject.DestroyObject(cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject);
                cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject = null;
            }

            //그리드에 부모로 만든다
            cClickObject clickobj = Instantiate<cClickObject>(cManagerMainScene._GetInst()._mushroomWindow._ClickCallObject, _transGrid);
            cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject = clickobj.gameObject;
            //원위치랑 같게
            clickobj.transform.localPosition = _transoldPos;



            //카드 정보를 넣어준다.
            clickobj._Init(_belong);

            // The clone includes this component, so its own `Awake` records the overlay as its
            // grid parent.
            GameObject copy = Instantiate(this.gameObject, clickobj.transform);
           
            copy.transform.localPosition = Vector2.zero;

           
            // Clearing first makes sure the prefab's buttons call only the handlers added here.
            clickobj._ButtonUse.onClick.Clear();
            AddOnClickEvent(this, clickobj._ButtonUse, "_DeckBattleAdd");
            clickobj._ButtonInfoAndUpgread.onClick.Clear();
            AddOnClickEvent(this, clickobj._ButtonInfoAndUpgread, "_CreateInfoPopup");

            



            
        }
        else if (_belong == _MushRoomBelong.BattleDeck)
        {
            //둘이 스왑
            if (cManagerMainScene._GetInst()._mushroomWindow._choosetransform != null)
            {
                _belong = cManagerMainScene._GetInst()._mushroomWindow._GridAdd(_MushRoomBelong.Swap, _transGrid, this);
                return;
            }


            if (cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject!=null)
            {
                //지운다
                GameObject.DestroyObject(cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject);
                cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject = null;
            }
            //부모 만든다
            cClickObject clickobj = Instantiate<cClickObject>(cManagerMainScene._GetInst()._mushroomWindow._ClickCallObject, this.transform.parent);
            cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject=clickobj.gameObject;
            //위치를 해당 위치와 같게
            clickobj.transform.localPosition = this.transform.localPosition;
            //카드 정보를 넣어준다.
            clickobj._Init(_belong);

            GameObject copy = Instantiate(this.gameObject, clickobj.transform);
           

            copy.transform.localPosition = Vector2.zero;

            clickobj._ButtonUse.onClick.Clear();
            AddOnClickEvent(this, clickobj._ButtonUse, "_DeckIdleAdd");

            clickobj._ButtonInfoAndUpgread.onClick.Clear();
            AddOnClickEvent(this, clickobj._ButtonInfoAndUpgread, "_CreateInfoPopup");
        }      
       



        // Scrolls the list only when the card's viewport y lies outside 0.35–0.71. States other
        // than CardDeck, including job states, take the else branch.
        if (_belong != _MushRoomBelong.EnterBattleDeck)
        {
            var targetPosition = UICamera.mainCamera.WorldToViewportPoint(this.transform.position);

            //화면에 이미 들어오면 힘없다
            if (targetPosition.y > 0.35f && targetPosition.y < 0.71f)
            { }
            else
            {
                if (_belong == _MushRoomBelong.CardDeck)
                {
                    // A card at local y 0 scrolls to a fixed 350. Otherwise the target is
                    // -(y-250): for y = -500 the panel springs to 750.
                    if (this.transform.localPosition.y == 0)
                        SpringPanel.Begin(cManagerMainScene._GetInst()._mushroomWindow._scrollView.gameObject, new Vector2(0, 350), 12f);
                    else
                    {
                        SpringPanel.Begin(cManagerMainScene._GetInst()._mushroomWindow._scrollView.gameObject, new Vector2(0, (this.transform.localPosition.y - 250) * -1), 12f);
                    }
                }
                else
                {
                    // Other states spring to -(y): for y = -300 the target is 300.
                    SpringPanel.Begin(cManagerMainScene._GetInst()._mushroomWindow._scrollView.gameObject, new Vector2(0, this.transform.localPosition.y * -1), 12f);
                }

               
            }
        }




    }

    public void AddOnClickEvent(MonoBehaviour target, UIButton btn, string method)
    {
        // The delegate is found by method name, so renaming `_DeckBattleAdd`, `_DeckIdleAdd` or
        // `_CreateInfoPopup` without updating the strings breaks the overlay buttons.
        var eventTrigger = new EventDelegate(target, method);
        EventDelegate.Add(btn.onClick, eventTrigger);
    }

    /// <summary>
    /// Handler for the overlay's use button on a card-deck card. Like the other two handlers, it
    /// destroys the overlay before acting.
    /// </summary>
    public void _DeckBattleAdd()
    {
        //사운드 
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);

        if (cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject != null)
        {
            //지운다
            GameObject.DestroyObject(cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject);
            cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject = null;
        }
        // Any result other than -1 selects the SkipEnterBattleDeck mode, and -1 selects
        // EnterBattleDeck. Either way, `_GridAdd` decides the card's next state.
        int i = cManagerMainScene._GetInst()._mushroomWindow._IsEnterBattleDeck();
        if (i!=-1)
            _belong = cManagerMainScene._GetInst()._mushroomWindow._GridAdd(_MushRoomBelong.SkipEnterBattleDeck, this.transform, this);
        else
            _belong = cManagerMainScene._GetInst()._mushroomWindow._GridAdd(_MushRoomBelong.EnterBattleDeck, this.transform, this);
    }

    public void _DeckIdleAdd()
    {
        //사운드 
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);

        if (cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject != null)
        {
            //지운다
            GameObject.DestroyObject(cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject);
            cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject = null;
        }

        // When `_IsLastCard` is true the card stays in the battle deck, but the overlay has
        // already been removed.
        if (cManagerMainScene._GetInst()._mushroomWindow._IsLastCard())
            return;

        _belong = cManagerMainScene._GetInst()._mushroomWindow._GridAdd(_MushRoomBelong.OutBattDeckInCardDeck, this.transform, this);


        // Set only after `_GridAdd`, so the label changes only when the card actually leaves the
        // battle deck.
        _LabelState.text = LanguageManager.GetInstance().GetWord("#Idle");



    }

    public void _CreateInfoPopup()
    {
        //사운드 
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);

        if (cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject != null)
        {
            //지운다
            GameObject.DestroyObject(cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject);
            cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject = null;
        }


        // The window builds the info/upgrade popup for this card.
        cManagerMainScene._GetInst()._mushroomWindow._CreatePopup(this);

    }
}
