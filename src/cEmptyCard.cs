/*
 * Shows a caption on an empty card slot according to where the slot belongs. The battle deck and
 * the job-waiting case get Korean captions; any other value hides the label.
 */
using UnityEngine;


public class cEmptyCard : MonoBehaviour
{
    public UISprite _mushimage;
    public UILabel _Label;

    public _eMushRoomNUMBER _number;

    public void _Init(_MushRoomBelong belong)
    {
        switch (belong)
        {
            case _MushRoomBelong.BattleDeck:
                _Label.text = "전투덱";
                _Label.gameObject.SetActive(true);
                break;

            case _MushRoomBelong.JobWaiting:
                _Label.text = "알바 대기중";
                _Label.gameObject.SetActive(true);
                break;

            default:
                _Label.gameObject.SetActive(false);
                break;
        }
    }
}
