using UnityEngine;

/// <summary>
/// A falling star of the ball game: it flies from its start to a point on the wall over the warning
/// marker, then lands there with its boom effect and sets a new ball going. Its landing starts the
/// round's obstacle timer (cBallGame._GameStart) and shakes the camera.
/// </summary>
public class cFallingStar : MonoBehaviour
{
	public float _flyTime = 1.5f;

	Vector2 _start;
	Vector2 _target;
	GameObject _warning;
	GameObject _ball;
	GameObject _boom;
	float _time;

	public void _TweenSetting(Vector2 start, Vector2 target, GameObject warning)
	{
		_start = start;
		_target = target;
		_warning = warning;
		transform.position = start;
		_warning.transform.position = target;
		_warning.SetActive(true);
	}

	public void _GetObject(GameObject ball, GameObject boom)
	{
		_ball = ball;
		_boom = boom;
		_ball.SetActive(false);
	}

	void Update()
	{
		_time += Time.deltaTime;
		float t = _time / _flyTime;
		if (t > 1f)
			t = 1f;
		transform.position = new Vector2(_start.x + (_target.x - _start.x) * t, _start.y + (_target.y - _start.y) * t);
		if (t < 1f)
			return;

		_warning.SetActive(false);
		_boom.transform.position = _target;
		_boom.SetActive(true);
		_ball.transform.position = _target;
		_ball.SetActive(true);
		cBallGame._GetInst()._GameStart = true;
		cBallGame._GetInst()._ShakeStart();
		Destroy(gameObject);
	}
}
