/*
 * Feeds the gold fever stage. Every two seconds, while cMainGame reports it has started, it fills
 * each empty pipe of the wave manager a quarter second apart. Each pipe gets a pooled gold piece,
 * except the one whose index matches a random pick, which gets a pooled barteria. Start builds the
 * pools: _ballCount inactive barteria on a stack, and 30 gold pieces found again by their DIE
 * state. A popped barteria never returns to the stack, so once _ballCount have been used, every
 * pipe gets gold.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class cGoldFever : MonoBehaviour
{
    public GameObject _barteria;
    public int _ballCount = 3;

    Stack<cBarteriaBase> _stackbarteria = new Stack<cBarteriaBase>();

    public cGold _gold;

    public bool _flog;

    public int _pipe;

    public List<cGold> _GoldList;

    public bool _end;
    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < _ballCount; ++i)
        {
            GameObject clone = Instantiate(_barteria);
            clone.SetActive(false);

            _stackbarteria.Push(clone.GetComponent<cBarteriaBase>());
        }

        // Deactivating each active clone runs its OnDisable, which marks the piece DIE and so
        // makes it free for _GetGold.
        for(int i = 0; i< 30; ++i)
        {
            GameObject c = Instantiate(_gold.gameObject);
            c.SetActive(false);
            _GoldList.Add(c.GetComponent<cGold>());
       
        }
        StartCoroutine(_GameStart());
    }

    /// <summary>
    /// Returns the first free gold piece and marks it WAIT so it is not handed out twice; returns
    /// null if all 30 are in use.
    /// </summary>
    private GameObject _GetGold()
    {
        for(int i =0;i< _GoldList.Count; ++i)
        {
            if(_GoldList[i]._state == _eFeverGoldState.DIE)
            {
                cGold go = _GoldList[i];
                go._state = _eFeverGoldState.WAIT;
                return go.gameObject;
            }
        }
        return null;
    }

    private IEnumerator _GameStart()
    {
        float randomTime = Random.Range(0, 5);
        int random = 0;

        while (!_end)
        {
            yield return new WaitForSeconds(2.0f);

            if (cMainGame._GetInst()._Start)
            {
                // Values run from 0 to 5; if that index is not an empty pipe, or is beyond the
                // pipe count, the round places gold only.
                random = Random.Range(0, 6);
                for (int i = 0; i < cMainGame._GetInst()._waveManager._cPipe.Count; ++i)
                {
                    if (cMainGame._GetInst()._waveManager._cPipe[i]._empty)
                    {
                        if (_stackbarteria.Count > 0)
                        {
                            if (i == random)
                            {
                                _Getbarteria(i);
                            }
                            else
                            {
                                cMainGame._GetInst()._waveManager._cPipe[i]._InPipe(_GetGold());
                            }
                        }
                        else
                        {
                            cMainGame._GetInst()._waveManager._cPipe[i]._InPipe(_GetGold());
                        }

                        // The quarter-second pause follows each filled pipe, so filling six empty
                        // pipes takes about 1.5 seconds on top of the two-second wait.
                        yield return new WaitForSeconds(0.25f);
                    }

                }
            }
        }

        StopAllCoroutines();
    }

    private void _Getbarteria(int pipe)
    {
        if(_stackbarteria.Count > 0)
        {
            cBarteriaBase b = _stackbarteria.Pop();

            // The barteria is put into its start state before it enters the pipe.
            b._SetState(eBarteriaSTATE.Start);

            cMainGame._GetInst()._waveManager._cPipe[pipe]._InPipe(b.gameObject);
        }
    }
}
