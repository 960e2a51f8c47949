using UnityEngine;

/// <summary>
/// Base of pressable hub buttons (the institute's entries), which handle their own OnClick.
/// </summary>
public class cButtonPress : MonoBehaviour
{
}
