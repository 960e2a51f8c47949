using UnityEngine;

/// <summary>
/// Shows a finished job's pay and grants it: coins, force and one seed of the given kind.
/// </summary>
public class cPopupJobCompletion : MonoBehaviour
{
    public UILabel _LabelPay;
    public UILabel _LabelForce;
    public UILabel _LabelSeed;

    public void _Init(int pay, int force, cKind._eKindNumber seed)
    {
        _LabelPay.text = pay.ToString();
        _LabelForce.text = force.ToString();
        _LabelSeed.text = LanguageManager.GetInstance().GetWord("#" + seed);
        cRoot._GetInst()._SetCoin(pay);
        cRoot._GetInst()._SetForce(force);
        cManagerMainScene._GetInst()._farmManager._lisfkind[(int)seed]._AddKind();
    }

    public void _Close()
    {
        cPopupAndBackKey._GetInst()._Close(gameObject);
    }
}
