/*
 * Drives a stationary ranged enemy that turns to face the player, fires one of four weapon kinds
 * in timed bursts while the player is within range, and takes damage from the player's projectile
 * tags. Each frame, Update runs the range check, syncs the animator, advances a two-phase attack
 * timer, detects death and sets facing. Death plays a sound picked by the last hit kind; Dead then
 * adds 100 score, may drop an item and destroys the object.
 */
using UnityEngine;

public class EnemyGun : MonoBehaviour {
	Animator anim;
	Transform checkshoot;
	bool _checkdead=false;
	bool _canattack=false;
	Transform player;
	bool _checkcamera=false;
	public float hp=100;
	/// <summary>
	/// Weapon kind: 0 (single bullet) and 3 (laser) fire through ShootAttackDown, while 1 (rapid
	/// bullets) and 2 (flame) fire through ShootAttackPress; any other value never shoots.
	/// </summary>
	public int indexGun=0;
	public GameObject[] bullet;
	public GameObject[] item;
	public GameObject effectdead;
	/// <summary>
	/// Last hit kind (0 bullet, 1 bomb or fire, 2 laser), sent to the animator and used to choose
	/// the death sound.
	/// </summary>
	float _indexdead;
	bool _dead=false;
	float timeshoot;
	float timeattack;
	int _item;
	bool _inrange=false;
	Vector3 tfplayer;
	// Use this for initialization
	void Start () {
		anim=GetComponent<Animator>();
		checkshoot=transform.GetChild(0);
		// Integer Random.Range excludes 20, so _item is 0–19, and Dead drops item[_item] only for
		// 0–4, a 25% chance; item needs at least five entries.
		_item=Random.Range(0,20);
		player=GameObject.FindGameObjectWithTag("Player").transform;
	}
	void Dead(){
		if (_checkdead){
			return;
		}
		if (_item<5){
			Instantiate(item[_item],transform.position,Quaternion.identity);
		}
		player.GetComponent<Player>().score+=100;
		Destroy(gameObject);
		_checkdead=true;
	}
	// Update is called once per frame
	void Update () {
		Check();
		AnimatorUpdate();
		// For 0.2 s with _canattack false, ShootAttackPress fires the continuous weapons; the
		// following 1.5 s with _canattack true is a pause.
		if (!_canattack){
			timeattack+=Time.deltaTime;
			if (timeattack>=0.2f){
				_canattack=true;
				timeattack=0;
			}
			ShootAttackPress();
		}
		else{
			timeattack+=Time.deltaTime;
			if (timeattack>=1.5f){
				_canattack=false;
				timeattack=0;
			}
		}
		if (hp<=0&&!_dead){
			if (_indexdead==2){
				AudioControl.Instance.OpenSound("deadlaze");
			}
			else{
				AudioControl.Instance.OpenSound("enemydead");
			}
			_dead=true;
		}
		if (_dead){
			// This Invoke is queued on every frame once dead; the _checkdead guard in Dead limits
			// the score and drop to the first call.
			Invoke("Dead",0.55f);
		}
		// Facing sets transform.right, which bullet velocities and the flipped flame and laser
		// projectiles depend on.
		if (player.position.x>=transform.position.x){
			transform.eulerAngles=Vector3.zero;
		}
		else{
			transform.eulerAngles=new Vector3(0,180,0);
		}
	}
	void AnimatorUpdate(){
		anim.SetFloat("indexdead",_indexdead);
		anim.SetBool("dead",_dead);
	}
	void ShootAttackDown(){
		if (_dead){
			return;
		}
		if ((_inrange)&&(!_canattack)){
			if (indexGun==0){
				AudioControl.Instance.OpenSound("gun");
				GameObject bullets=Instantiate(bullet[0],checkshoot.position,Quaternion.identity);
				bullets.GetComponent<Rigidbody2D>().velocity=transform.right*10;
			}
			if (indexGun==3){
				AudioControl.Instance.OpenSound("laze");
				GameObject bullets=Instantiate(bullet[2],checkshoot.position,Quaternion.identity);
				if (transform.eulerAngles.y==180){
					bullets.transform.eulerAngles=new Vector3(0,180,0);
				}
			}
		}
	}
	void ShootAttackPress(){
		if (_dead){
			return;
		}
		if (_inrange){
			if (indexGun==1){
				timeshoot+=Time.deltaTime;
				if (timeshoot>=0.02f){
					AudioControl.Instance.OpenSound("gun");
					GameObject bullets=Instantiate(bullet[0],checkshoot.position,Quaternion.identity);
					bullets.GetComponent<Rigidbody2D>().velocity=transform.right*10;
					timeshoot=0;
				}
			}
			if (indexGun==2){
				timeshoot+=Time.deltaTime;
				if (timeshoot>=0.2f){
					AudioControl.Instance.OpenSound("fire");
					GameObject bullets=Instantiate(bullet[1],checkshoot.position,Quaternion.identity);
					if (transform.eulerAngles.y==180){
						bullets.transform.eulerAngles=new Vector3(0,180,0);
					}
					timeshoot=0;
				}
			}
		}
	}
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag=="bom"){
			_indexdead=1;
			hp-=100;
			Destroy(other.gameObject);
		}
		if (other.gameObject.tag=="bullet"){
			_indexdead=0; 
			hp-=25;
			Instantiate(effectdead,other.gameObject.transform.position,Quaternion.identity);
			Destroy(other.gameObject);
		}
		if (other.gameObject.tag=="laze"){
			_indexdead=2;
			hp-=100;
			Destroy(other.gameObject);
		}
		if (other.gameObject.tag=="fire"){
			_indexdead=1;
			hp-=30;
			Destroy(other.gameObject);
		}
	}
	void OnBecameVisible() {
		tfplayer=player.position;
		_checkcamera=true;
	}
	
	void OnBecameInvisible() {
		_checkcamera=false;
	}
	void Check(){
		// The range threshold is the player's distance at the moment the enemy became visible,
		// minus one: seen at 8 units, it fires once the player is within 7. Off camera the first
		// test cannot set _inrange, but the second can still clear it.
		if ((_checkcamera)&&(Vector2.Distance(player.position,transform.position)<=
		    Vector2.Distance(tfplayer,transform.position)-1)){
			_inrange=true;
		}
		if (Vector2.Distance(player.position,transform.position)>Vector2.Distance(tfplayer,transform.position)-1){
			_inrange=false;
		}
	}
	
}
