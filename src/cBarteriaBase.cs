using UnityEngine;

/// <summary>
/// A bacterium (monster). Once out it walks down its path; in the main game one that is still
/// alive after _walkTime seconds gets through and costs the player its damage. _Hit is the blow of
/// the player's paddle or mushroom; one that dies pays its gold.
/// </summary>
public class cBarteriaBase : MonoBehaviour
{
	public eBarteriaNUMBER _number;
	public eBarteriaSTATE _state = eBarteriaSTATE.NULL;
	public float _hp = 100f;
	public float _damage = 5f;
	public float _gold = 10f;
	public float _speed = 1f;
	public float _walkTime = 8f;

	float _nowhp;
	float _time;

	void OnEnable()
	{
		_SetState(eBarteriaSTATE.Start);
	}

	public void _SetState(eBarteriaSTATE state)
	{
		_state = state;
		if (state == eBarteriaSTATE.Start)
		{
			_nowhp = _hp;
			_time = 0f;
		}
	}

	void Update()
	{
		if (_state == eBarteriaSTATE.Start)
			_state = eBarteriaSTATE.Live;
		if (_state != eBarteriaSTATE.Live)
			return;

		transform.position = transform.position + (Vector3)(Vector2.down * (_speed * Time.deltaTime));
		_time += Time.deltaTime;
		if (_time >= _walkTime && cMainGame._GetInst() != null)
		{
			cMainGame._GetInst()._LifeUpDown(-_damage);
			_Out();
		}
	}

	public void _Hit(float damage)
	{
		if (_state != eBarteriaSTATE.Live && _state != eBarteriaSTATE.Start)
			return;
		_nowhp -= damage;
		if (_nowhp <= 0)
		{
			if (cMainGame._GetInst() != null)
				cMainGame._GetInst()._BarteriaKillGoldAdd(_gold);
			_Out();
		}
	}

	void _Out()
	{
		if (cWasteBasketManager._GetInst() != null)
		{
			cWasteBasketManager._GetInst()._ObjectInMonster(this);
		}
		else
		{
			_state = eBarteriaSTATE.Die;
			gameObject.SetActive(false);
		}
	}
}
