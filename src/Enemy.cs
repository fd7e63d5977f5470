/*
 * An enemy that turns to face the player, takes damage from tagged projectiles, and shoots while
 * _attack is set and _inrange is true. StartAttack sets _attack and StopAttack clears it. Check
 * sets _inrange only while the enemy is on screen and the player is at least one unit closer than
 * where the player stood when the enemy became visible. Type 1 enemies fire straight bullets, and
 * ShootBom lobs a shell on a computed arc. When hp reaches zero, a death sound plays, and Dead
 * then adds 100 score, may drop an item, and destroys the object.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    Animator anim;
    Transform checkshoot;

    public float hp = 100;
    float AngleFire = -75;
    bool _checkdead;
    Transform player;
    public int type;
    public GameObject[] bullet;
    public GameObject[] item;
    public GameObject effectdead;
    float _indexdead;
    bool _attack;
    bool _dead;
    bool _checkcamera;
    float timeshoot;
    int _item;
    bool _inrange;
    Vector3 tfplayer;
    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
        checkshoot = transform.GetChild(0);
        // Random.Range with ints excludes 20, so _item is 0 to 19. Dead drops item[_item] only
        // when _item is below 5, a 5 in 20 chance, so item needs at least five entries.
        _item = Random.Range(0, 20);
       player =  GameObject.FindGameObjectWithTag("Player").transform;

    }

    // Update is called once per frame
    void Update()
    {
        Check();
        AnimatorUpdate();
        if (_attack)
        {
            if (type == 1)
            {
                ShootAttackPress();
            }

        }
        if (hp <= 0 && !_dead)
        {
            
            // _indexdead holds the type of the last hit: 2 (laze) picks the laser death sound, and
            // 0 or 1 picks the normal one.
            if(_indexdead == 2)
            {
                AudioControl.Instance.OpenSound("deadlaze");
            }else
            {
                AudioControl.Instance.OpenSound("enemydead");
            }
            _dead = true;
            
        }
        if (_dead)
        {
            // This is queued again on every frame while dead; the _checkdead guard in Dead stops
            // the score and the drop from repeating.
            Invoke("Dead", 0.55f);
        }
        // When facing right, the enemy keeps the default rotation and a +75° firing angle. When
        // facing left, it flips 180° about y and the angle is mirrored to -75°.
        if (player.position.x >= transform.position.x)
        {

            transform.eulerAngles = Vector3.zero;
            AngleFire = 75;

        }else
        {
            transform.eulerAngles = new Vector3(0f, 180f, 0f);
            AngleFire = -75;
        }
    }

    void Dead()
    {
        if (_checkdead)
        {
            return;
        }
        if(_item<5)
        {
            Instantiate(item[_item], transform.position, Quaternion.identity);
        }

        player.GetComponent<Player>().score += 100;
        Destroy(gameObject);
        _checkdead = true;
    }

    void AnimatorUpdate()
    {
        anim.SetFloat("indexdead", _indexdead);
        anim.SetBool("attack", _attack);
        anim.SetBool("dead", _dead);
    }

    void StartAttack()
    {
        if (_dead)
        {
            return;
        }
        // Attacking requires _inrange, which Check sets.
        if (_inrange)
        {
            _attack = true;
        }
        
    }

    void StopAttack()
    {
        _attack = false;
    }

    void ShootBom()
    {
        if (_dead)
        {
            return;
        }
        if(_inrange)
        {
            Vector2 vtEnemy = player.position - checkshoot.position;
            // The lob follows y = x·tan(a) − g·x²/(2·v²·cos²(a)). Solving this for v needs
            // x·tan(a) > y; otherwise the square root would be taken of a non-positive value.
            if (player.position.x != checkshoot.position.x && vtEnemy.x * Mathf.Tan(AngleFire * Mathf.Deg2Rad) > vtEnemy.y)
            {
                // Example: target offset (4, 1), angle 75°, g 9.81. Then x·tan = 14.93, minus y
                // gives 13.93, and times 2·cos² (0.067) gives about 1.87. 9.81·16 / 1.87 ≈ 84, so
                // v ≈ 9.2.
                float v = Mathf.Sqrt(-Physics2D.gravity.y * vtEnemy.x * vtEnemy.x / ((vtEnemy.x * Mathf.Tan(AngleFire * Mathf.Deg2Rad) - vtEnemy.y) * 2f * Mathf.Cos(AngleFire * Mathf.Deg2Rad) * Mathf.Cos(AngleFire * Mathf.Deg2Rad)));
                GameObject tmp = Instantiate(bullet[1], checkshoot.position, Quaternion.identity);
                // When facing left, both right.x and tan(a) are negative, so the y component still
                // points upward.
                tmp.GetComponent<Rigidbody2D>().velocity = new Vector2(transform.right.x, Mathf.Tan(AngleFire * Mathf.Deg2Rad) * transform.right.x).normalized * v;


            }
            else
            {
                // When the player is directly above or below, or too high for the angle, no lob
                // reaches, so the shell is tossed straight up at speed 2.
                GameObject tmp = Instantiate(bullet[1], checkshoot.position, Quaternion.identity);
                tmp.GetComponent<Rigidbody2D>().velocity = Vector2.up * 2f;
            }
        }
       
    }
    void ShootAttackPress()
    {
        if (_dead)
        {
            return;
        }
        if (_inrange)
        {
            timeshoot += Time.deltaTime;
            // A bullet fires once 0.02 s has built up, so at 60 fps it leaves about every second
            // frame, moving at speed 10 in the facing direction.
            if (timeshoot >= 0.02f)
            {
                AudioControl.Instance.OpenSound("gun");
                GameObject tmp = Instantiate(bullet[0], checkshoot.position, Quaternion.identity);
                tmp.GetComponent<Rigidbody2D>().velocity = transform.right * 10;
                timeshoot = 0;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Each tag is checked on its own. bom and laze deal 100 damage (one hit from full hp),
        // fire deals 30, and bullet deals 25 (four hits).
        if (other.gameObject.tag == "bom")
        {
            _indexdead = 1;
            hp -= 100;
            Destroy(other.gameObject);

        }
        if (other.gameObject.tag == "bullet")
        {
            _indexdead = 0;
            hp -= 25;
            Instantiate(effectdead, other.gameObject.transform.position, Quaternion.identity);
            Destroy(other.gameObject);
        }
        if (other.gameObject.tag == "laze")
        {
            _indexdead = 2;
            hp -= 100;
            Destroy(other.gameObject);
        }
        if (other.gameObject.tag == "fire")
        {
            _indexdead = 1;
            hp -= 30;
            Destroy(other.gameObject);
        }
    }

    void OnBecameVisible()
    {
        tfplayer = player.position;
        _checkcamera = true;
    }

    void OnBecameInvisible()
    {
        _checkcamera = false;
    }
    void Check()
    {
        if (_checkcamera)
        {
            if (Vector2.Distance(player.position, transform.position) <= (Vector2.Distance(tfplayer, transform.position) - 1))
            {
                _inrange = true;
            }
        }
        // This check sits outside the visibility test, so moving away clears _inrange even while
        // the enemy is off screen.
        if (Vector2.Distance(player.position, transform.position) > (Vector2.Distance(tfplayer, transform.position) - 1))
        {
            _inrange = false;
        }
    }
}
