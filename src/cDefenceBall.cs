/*
 * Keeps the defence ball in play. It caps the ball's speed, reflects it off walls by their side,
 * and plays a hit sound whose volume follows the speed. When it hits an air monster, it hands the
 * monster to the waste basket manager and resets its speed to 10.
 */
using UnityEngine;

public class cDefenceBall : MonoBehaviour {

    private Rigidbody2D _rigidbody;

    private Vector2 reflectVector;

    private Vector2 _velocity;
    AudioSource _sound;
    // Use this for initialization
    void Start () {
        _rigidbody = GetComponent<Rigidbody2D>();

        _sound = GetComponent<AudioSource>();
    }

    /// <summary>
    /// Stores the velocity at each physics step, because _ReflectWall mirrors this stored value
    /// rather than the velocity at the moment of contact.
    /// </summary>
    void FixedUpdate()
    {
        _velocity = _rigidbody.velocity;

        // Speeds of 60 or more are halved; for example, 70 becomes 35.
        if(_rigidbody.velocity.magnitude >= 60)
        {
            _rigidbody.velocity = _rigidbody.velocity / 2;
        }
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Wall_Layer"))
        {
            _ReflectWall(other.gameObject.GetComponent<cWall>());
            // The new speed is the speed after contact; only the direction comes from the
            // reflection.
            _ReflectAddPorce(_rigidbody.velocity.magnitude);
            _sound.Play();
        }
        else if (other.gameObject.layer == LayerMask.NameToLayer("Air_MonsterLayer"))
        {
            cWasteBasketManager._GetInst()._ObjectInMonster(other.gameObject.GetComponent<cBarteriaBase>());
            _AddPorce(10);
        }
    }

    /// <summary>
    /// L, R and D walls mirror the stored velocity about their inward normal; any other wall keeps
    /// the current velocity.
    /// </summary>
    public void _ReflectWall(cWall wall)
    {
        switch(wall._ewall)
        {
            //왼쪽
            case eWall.L:
                reflectVector = Vector3.Reflect(_velocity, Vector2.right);
                break;

            //오른
            case eWall.R:
                reflectVector = Vector3.Reflect(_velocity, Vector2.left);
                break;

            //아래
            case eWall.D:
                reflectVector = Vector3.Reflect(_velocity, Vector2.down);
                break;

            default:
                reflectVector = _rigidbody.velocity;
                break;
        }
    }

    public void _ReflectAddPorce(float power)
    {
        _rigidbody.velocity = reflectVector.normalized * power;
        _sound.volume = 1.0f;

        // Volume falls in bands of squared speed: for example, speed 10 gives 100 and a volume of
        // 0.8. Values exactly on a band edge, or outside 30 to 120, keep 1.0.
        if (_rigidbody.velocity.sqrMagnitude > 90.0f && _rigidbody.velocity.sqrMagnitude < 120.0f )
        {
            _sound.volume = 0.8f;
        }
        else if (_rigidbody.velocity.sqrMagnitude > 70.0f && _rigidbody.velocity.sqrMagnitude < 90.0f)
        {
            _sound.volume = 0.6f;
        }
        else if (_rigidbody.velocity.sqrMagnitude > 50.0f && _rigidbody.velocity.sqrMagnitude < 70.0f)
        {
            _sound.volume = 0.4f;
        }
        else if(_rigidbody.velocity.sqrMagnitude > 30.0f && _rigidbody.velocity.sqrMagnitude < 50.0f)
        {
            _sound.volume = 0.2f;
        }

        _sound.PlayOneShot(cDefenceGame._GetInst()._soundmanager._Bac_Coll);

    }
    public void _AddPorce(float power)
    {
        // Keeps the direction and sets the speed to power; a zero velocity stays zero.
        _rigidbody.velocity = _rigidbody.velocity.normalized * power;
    }

}
