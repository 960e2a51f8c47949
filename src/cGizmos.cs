using UnityEngine;

public class cGizmos : MonoBehaviour {

	public Transform _drawEnd;
	public Color color;
	public float _rad = 0.1f;

	/// <summary>
	/// Draws a sphere at this object and, when an end point is set, a line to that end point.
	/// </summary>
	void OnDrawGizmos() {

		// The colour is set before the sphere is drawn, so it applies to this sphere.
		Gizmos.color = color;
		Gizmos.DrawSphere(transform.position, _rad);

		if (_drawEnd != null) {

			// Debug.DrawLine only shows in the Scene view; it is given the same colour.
			Debug.DrawLine(transform.position, _drawEnd.position, color);

		}

	}
}
