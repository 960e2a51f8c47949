using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The grid of placement cells on the play field (six by six in the ball game).
/// </summary>
public class cMapManager : MonoBehaviour
{
	public List<cMapCell> _mapList = new List<cMapCell>();
}
