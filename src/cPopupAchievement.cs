/*
 * Fills the achievement popup when it starts: one view prefab per entry in the root's achievement
 * list is created under the scroll view and initialized, then the grid is enabled. It then walks
 * the main scene's exclamation list, destroying markers whose place is Achievement or Home, and
 * _Close hands the popup back to the popup manager.
 */
using UnityEngine;

public class cPopupAchievement : MonoBehaviour
{
    public Transform _scrollview;

    private void Start()
    {
        for (int i = 0; i < cRoot._GetInst()._listAch.Count; i++)
        {
            GameObject objView = Instantiate(Resources.Load("Prefabs/0.MainScene/Popup/View (1)"), _scrollview.transform) as GameObject;
            objView.GetComponent<cAchievement>()._Init(cRoot._GetInst()._listAch[i]);
        }
        // Enabled only after every view is parented, so the grid lays out the full set.
        _scrollview.GetComponent<UIGrid>().enabled = true;
        // 마지막 업적의 !가 있다면 삭제
        if (cManagerMainScene._GetInst()._objAchievement.transform.childCount >= 1)
        {
            for (int i = 0; i < cManagerMainScene._GetInst()._listExclamation.Count; i++)
            {
                if (cManagerMainScene._GetInst()._listExclamation[i]._place == _eScenePlace.Achievement)
                {
                    Destroy(cManagerMainScene._GetInst()._listExclamation[i]._GetObj());
                    cManagerMainScene._GetInst()._listExclamation[i] = null;
                    cManagerMainScene._GetInst()._listExclamation.RemoveAt(i);
                }
                // RemoveAt above may have shortened the list, so index i could now be past its
                // end.
                if (i < cManagerMainScene._GetInst()._listExclamation.Count)
                    if (cManagerMainScene._GetInst()._listExclamation[i]._place == _eScenePlace.Home)
                    {
                        Destroy(cManagerMainScene._GetInst()._listExclamation[i]._GetObj());
                        cManagerMainScene._GetInst()._listExclamation[i] = null;
                        cManagerMainScene._GetInst()._listExclamation.RemoveAt(i);
                    }
            }
        }

    }

    public void _Close()
    {
        cPopupAndBackKey._GetInst()._Close(gameObject);
    }
}
