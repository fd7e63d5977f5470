/*
 * Handles both player shots (tag "bullet") and enemy shots (tag "bulletE"). Each is destroyed once
 * it is ten units from the player horizontally or goes off screen. A player shot freezes in place
 * and plays its "no" animation when it hits something.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    Transform player;
    Animator anim;
    Rigidbody2D rb;
    bool _no;

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        anim = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Mathf.Abs(transform.position.x - player.position.x) >= 10)
        {
            Destroy(gameObject);
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (gameObject.tag == "bullet")
        {
            // Player shots pass through the player and other player shots without reacting.
            if (other.gameObject.tag != "Player" && other.gameObject.tag != "bullet")
            {
                NoBom();
            }
        }
        if (gameObject.tag == "bulletE")
        {
            // An enemy shot disappears when a player shot or the ground touches it.
            if (other.gameObject.tag == "bullet" || other.gameObject.tag == "ground")
            {
                Destroy(gameObject);
            }
        }

    }
    void NoBom()
    {
        // _no makes the freeze and the animation flag apply only once per bullet.
        if (_no)
        {
            return;
        }
        rb.constraints = RigidbodyConstraints2D.FreezeAll;
        anim.SetBool("no", true);
        _no = true;
    }
    void Des()
    {
        Destroy(gameObject);
    }
    void OnBecameInvisible()
    {
        Destroy(gameObject);
    }
}
