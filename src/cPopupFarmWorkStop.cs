/*
 * Buttons of a stop-confirmation popup that answer the job manager's _StopJob: _Close passes false
 * and keeps the job running, while _Stop passes true and stops the job remembered by
 * _PopupCreateJobStop.
 */
using UnityEngine;

public class cPopupFarmWorkStop : MonoBehaviour
{
    public void _Close()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        cManagerMainScene._GetInst()._jobManager._StopJob(delegate()
        {
            return false;
        });
        if (cPopupAndBackKey._GetInst()._stackObject.Count >= 1) {
            Destroy(cPopupAndBackKey._GetInst()._stackObject.Pop());
        }
    }
    public void _Stop()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        cManagerMainScene._GetInst()._jobManager._StopJob(delegate ()
        {
            return true;
        });
    }
}
