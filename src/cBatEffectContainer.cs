using UnityEngine;

/// <summary>
/// Holder object made beside the Bat paddle for its effects. The paddle's own code is not part of
/// the project, so nothing is held yet.
/// </summary>
public class cBatEffectContainer : MonoBehaviour
{
}
