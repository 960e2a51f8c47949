using UnityEngine;

/// <summary>
/// One cell of cMapManager._mapList and the object placed on it (a mushroom in the main game, a
/// block in the ball game).
/// </summary>
public class cMapCell : MonoBehaviour
{
	[HideInInspector]
	public GameObject _object;
}
