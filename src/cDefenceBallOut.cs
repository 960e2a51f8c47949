using UnityEngine;

/// <summary>
/// The zone below the defence game's field: a ball that falls in is put back at its start point.
/// cDefenceGame switches it off when the round ends.
/// </summary>
public class cDefenceBallOut : MonoBehaviour
{
	void OnTriggerEnter2D(Collider2D other)
	{
		other.gameObject.transform.position = new Vector2(-1, 5);
	}
}
