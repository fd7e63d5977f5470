using UnityEngine;

public class Bom : MonoBehaviour
{
	private Rigidbody2D rb;

	private Animator anim;

	private float timerate;

	/// <summary>
	/// Set on the first collision so that later triggers still play a sound but don't freeze the
	/// body or set the animator flag again.
	/// </summary>
	private bool _no;

	private void Start()
	{
		rb = GetComponent<Rigidbody2D>();
		anim = GetComponent<Animator>();
	}

	private void Update()
	{
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		// Each tag has its own ignore list: "bom" passes through players and other "bom" objects,
		// "bomE" through enemies and other "bomE" objects.
		if (gameObject.tag == "bom" && other.gameObject.tag != "Player" && other.gameObject.tag != "bom")
		{
			AudioControl.Instance.OpenSound("no");
			NoBom();
		}
		if (gameObject.tag == "bomE" && other.gameObject.tag != "enemy" && other.gameObject.tag != "bomE")
		{
			AudioControl.Instance.OpenSound("no2");
			NoBom();
		}
	}

	private void NoBom()
	{
		if (!_no)
		{
			// Freezing all constraints stops the body where it hit.
			rb.constraints = RigidbodyConstraints2D.FreezeAll;
			anim.SetBool("no", true);
			_no = true;
		}
	}

	private void Des()
	{
		Destroy(gameObject);
	}

	private void OnBecameInvisible()
	{
	}
}
