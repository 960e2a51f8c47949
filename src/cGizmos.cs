using UnityEngine;

public class cGizmos : MonoBehaviour {

	public Transform _drawEnd;
	public Color color;
	public float _rad = 0.1f;

	/// <summary>
	/// Draws a sphere at this object and, when an end point is set, a line to that end point.
	/// </summary>
	void OnDrawGizmos() {

		Gizmos.DrawSphere(transform.position, _rad);
		// The colour is set after the sphere is drawn, so it applies to the next gizmo drawn, not
		// to this sphere.
		Gizmos.color = color;

		if (_drawEnd != null) {

			// Debug.DrawLine does not use the Gizmos colour and only shows in the Scene view.
			Debug.DrawLine(transform.position, _drawEnd.position);

		}

	}
}
