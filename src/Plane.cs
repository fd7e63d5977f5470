/*
 * Controls a flying enemy that chases the player while on screen and, once within 3 units
 * horizontally, cycles between approaching and climbing. A timer alternates two 1 s phases; in the
 * phase with _canattack false, _attack is set when the player is within 1 unit on x, and ShootBom
 * drops a bomb only in that phase. Every player projectile tag deals 100; at zero hp a sound plays
 * and Dead follows 0.467 s later with score and a possible drop.
 */
using UnityEngine;

public class Plane : MonoBehaviour {
	Animator anim;
	Transform checkshoot;
	bool _checkdead=false;
	public float hp=100;
	bool _canattack=false;
	public float dis=10;
	public GameObject bullet;
	public GameObject[] item;
	bool _attack;
	bool _dead=false;
	Transform player;
	float timeattack;
	int _item;
	float timedead;
	float timerate;
	Vector3 tf;
	bool _checkcamera;
	// Use this for initialization
	 void Start () {
		anim=GetComponent<Animator>();
		checkshoot=transform.GetChild(0);
		 // An item drops only when this 0–19 roll is below 5.
		 _item=Random.Range(0,20);
		player=GameObject.FindGameObjectWithTag("Player").transform;
		tf=transform.position;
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
		Move();
		AnimatorUpdate();
		if (!_canattack){
			timeattack+=Time.deltaTime;
			if (timeattack>=1){
				_canattack=true;
				timeattack=0;
			}
			StartAttack();
		}
		else{
			timeattack+=Time.deltaTime;
			if (timeattack>=1){
				_canattack=false;
				timeattack=0;
			}
		}
		if (hp<=0&&!_dead){
			AudioControl.Instance.OpenSound("no2");
			_dead=true;
		}
		if (_dead){
			timedead+=Time.deltaTime;
			if (timedead>=0.467f){
				Dead();
				timedead=0;
			}
		}
	}
	void AnimatorUpdate(){
		anim.SetBool("attack",_attack);
		anim.SetBool("dead",_dead);
	}
	void StartAttack(){
		if (_dead){
			return;
		}
		if (Mathf.Abs(player.position.x-transform.position.x)<=1){
			_attack=true;
		}
	}
	void StopAttack(){
		_attack=false;
	}
	void ShootBom(){
		if (_dead){
			return;
		}
		if (!_canattack){
			Instantiate(bullet,checkshoot.position,Quaternion.identity);
		}
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag=="bom"){
			hp-=100;
			Destroy(other.gameObject);
		}
		// Bullet objects are left in place here, unlike the other tags.
		if (other.gameObject.tag=="bullet"){ 
			hp-=100;
		}
		if (other.gameObject.tag=="laze"){
			hp-=100;
			Destroy(other.gameObject);
		}
		if (other.gameObject.tag=="fire"){
			hp-=100;
			Destroy(other.gameObject);
		}
	}
	void Move(){
		if (_dead){
			return;
		}
		if (_checkcamera){
			if (Mathf.Abs(player.position.x-transform.position.x)>3){
				transform.Translate((player.position-transform.position).normalized*2*Time.deltaTime);
				timerate=0;
				return;
			}
		}	
		// Close-range pattern repeating about once a second: for the first 0.5 s move toward the
		// player at 2 units/s, for the next 0.5 s rise straight up, then timerate resets. While
		// visible and far away, timerate is zeroed, so the pattern starts fresh on arrival.
		if (Mathf.Abs(player.position.x-transform.position.x)<=3){
			timerate+=Time.deltaTime;
			Debug.Log(timerate);
			if (timerate<=0.5f){
				transform.Translate((player.position-transform.position).normalized*2*Time.deltaTime);
			}
			if (timerate<=1&&timerate>0.5f){
				transform.Translate(Vector2.up*2*Time.deltaTime);
			}
			if (timerate>1){
				timerate=0;
			}
		}
	}
	void OnBecameVisible() {
		_checkcamera=true;
	}
	
	void OnBecameInvisible() {
		_checkcamera=false;
	}
}
