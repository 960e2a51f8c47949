using UnityEngine;

/// <summary>
/// Marks a wall of the defence game with the side the ball bounces off.
/// </summary>
public class cWall : MonoBehaviour
{
	public eWall _ewall = eWall.NULL;
}
