/*
 * Player controller that reads the arrow keys, Z, X and Q each frame to move, jump, fire the
 * selected weapon, throw grenades and cycle weapons, and mirrors hp, ammo, grenades, score and
 * lives into the UI. Health is clamped to 0–100. At 0 a death sound plays, and 0.6 s later Dead
 * spends a life and a short window restores hp and revives the player in place. When lives run
 * out, GameOver shows an interstitial ad and reports the loss once.
 */
using UnityEngine.UI;
using UnityEngine;

public class Player : MonoBehaviour {
	Vector3 playertf;
	Vector3 lastposp;
	/// <summary>
	/// 0 is the pistol, with unlimited shots; 1 machine gun, 2 flame and 3 laser all draw on the
	/// one bulletnumber count.
	/// </summary>
	int bulletindex=0;
	int life=3;
	Rigidbody2D rb;
	Animator anim;
	bool isGrounded = false;
	Transform checkshoot;
	bool _checkdead=false;
	bool _attack;
	SpriteRenderer spGun;
	public GameObject effectdead;
	public int score=0;
	public int bomnumber=0;
	public int bulletnumber=0;
	public float hp=100;
	public GameObject[] bullet;
	public Sprite[] _spGun;
	float timeattack=1;
	float _indexdead;
	bool _run=false;
	bool _jump=false;
	bool _defeated=false;
	bool _dead=false;
	float timeshoot;
	float timecheck;
	float timedead;
	public Text txtlife;
	public Text txtammo;
	public Text txtgrenades;
	public Text txtscore;
	public Image imagelife;
	public int _check;
	bool _checkover;
	public Sprite[] splife;
	public SDK.Api.InterstitialAdControl interAdControl;
	// Use this for initialization
	void Start () {
		playertf =lastposp= transform.position;
		rb = GetComponent<Rigidbody2D>();
		anim = GetComponent<Animator>();
		checkshoot=transform.GetChild(0).GetChild(0).GetChild(0);
		spGun=transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>();
		interAdControl=new SDK.Api.InterstitialAdControl();
	}
	// Update is called once per frame
	void Update () {
		// Falling below y = -7 costs 100 hp, enough to trigger a death, and returns the player to
		// the start position.
		if (transform.position.y<=-7){
			hp-=100;
			transform.position=playertf;
		}
		// _check records horizontal movement since the previous frame: 1 right, 2 left, 0 none.
		if (transform.position.x-lastposp.x>0){
			_check=1;
			lastposp=transform.position;
		}
		else if (transform.position.x-lastposp.x<0){
			_check=2;
			lastposp=transform.position;
		}
		else {
			_check=0;
			lastposp=transform.position;
		}
		txtlife.text=hp.ToString();
		txtammo.text=bulletnumber.ToString();
		txtgrenades.text=bomnumber.ToString();
		txtscore.text=score.ToString();
		if (life==3){
			imagelife.sprite=splife[0];
		}
		if (life==2){
			imagelife.sprite=splife[1];
		}
		if (life==1){
			imagelife.sprite=splife[2];
		}
		// Any downward speed clears isGrounded, so walking off a ledge blocks jumping until a
		// ground contact sets it again.
		if (rb.velocity.y<=-0.1f){
			isGrounded=false;
		}
		timeattack+=Time.deltaTime;
		if (timeattack>=0.5f){
			_attack=false;
		}
		if (hp>100){
			hp=100;
		}
		if (hp<0){
			hp=0;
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
			
			timedead+=Time.deltaTime;
			// Dead sets _checkdead in this same frame, so the block below immediately resets hp to
			// 100 and _dead to false; for the next 0.5 s hp stays pinned at 100 and further Dead
			// calls return early.
			if (timedead>=0.6f){
				Dead();
				timedead=0;
			}
		}
		// Invoke is queued on every frame while lives are below one; _checkover lets GameOver act
		// only once.
		if (life<1){
			Invoke("GameOver",0.3f);
		}
		// Running out of ammo switches to the pistol, and the pistol clears the count, so cycling
		// to weapon 0 with Q discards any remaining ammo.
		if (bulletnumber<=0){
			bulletindex=0;
		}
		if (bulletindex==0){
			bulletnumber=0;
		}
		if (_checkdead){
			timecheck+=Time.deltaTime;
			hp=100;
			_dead=false;
			if (timecheck>=0.5f){
				_checkdead=false;
				timecheck=0;
			}
		}
		AnimatorUpdate();
		SelectGun();
		if (Input.GetKey(KeyCode.LeftArrow)){
			MoveLeft();
		}
		if (Input.GetKey(KeyCode.RightArrow)){
			MoveRight();
		}
		if ((Input.GetKeyUp(KeyCode.LeftArrow))||(Input.GetKeyUp(KeyCode.RightArrow))){
			_run=false;
		}
		if (Input.GetKeyDown(KeyCode.UpArrow)){
			Jump();
		}
		if (Input.GetKeyDown(KeyCode.Z)){
			ShootAttackDown();
		}
		if (Input.GetKey(KeyCode.Z)){
			ShootAttackPress();
		}
		if (Input.GetKeyDown(KeyCode.X)){
			ShootBom();
		}
		if (Input.GetKeyDown(KeyCode.Q)){
			bulletindex++;
			if (bulletindex>3){
				bulletindex=0;
			}
		}
		transform.position=new Vector3(Mathf.Clamp(transform.position.x,-8f,92.5f),transform.position.y,0);
	}
	void Dead(){
		if (_checkdead){
			return;
		}
		life--;
		Debug.Log(life);
		_checkdead=true;
	}
	void GameOver(){
		if (_checkover)
			return;
		interAdControl.loadAndShowAds("game_over");
		GameManagerDemo.Instance.LoseCall();
		_checkover=true;
	}
	// 碰撞
	void OnCollisionEnter2D(Collision2D col)
	{
		// 接触地面
		if (col.gameObject.layer == 8 && !isGrounded)
		{
			// Ground counts only while not rising, and only with a single contact or two contacts
			// at the same height, so touching a wall side with contacts at different heights does
			// not land the player.
			if(rb.velocity.y <= 0)
			{
				if (col.contacts.Length == 1){
					isGrounded = true;
					_jump=false;
				}
				else if (col.contacts[0].point.y == col.contacts[1].point.y){
					isGrounded = true;
					_jump=false;
				}
			}
		}
		// Weapon pickups set the weapon and add to the shared count (laser +10, machine gun +50,
		// flame +20); grenades +10 and hp +25, which Update caps at 100.
		if (col.gameObject.tag=="itemG"){
			bomnumber+=10;
			Destroy(col.gameObject);
		}
		if (col.gameObject.tag=="itemL"){
			bulletindex=3;
			bulletnumber+=10;
			Destroy(col.gameObject);
		}
		if (col.gameObject.tag=="itemM"){
			bulletindex=1;
			bulletnumber+=50;
			Destroy(col.gameObject);
		}
		if (col.gameObject.tag=="itemF"){
			bulletindex=2;
			bulletnumber+=20;
			Destroy(col.gameObject);
		}
		if (col.gameObject.tag=="itemHP"){
			hp+=25;
			Destroy(col.gameObject);
		}
	}
	void OnCollisionStay2D(Collision2D col)
	{
		// 接触地面
		if (col.gameObject.layer == 8 && !isGrounded)
		{
			if(rb.velocity.y <= 0)
			{
				if (col.contacts.Length == 1){
					isGrounded = true;
					_jump=false;
				}
				else if (col.contacts[0].point.y == col.contacts[1].point.y){
					isGrounded = true;
					_jump=false;
				}
			}
		}
	}
	void AnimatorUpdate(){
		anim.SetFloat("indexdead",_indexdead);
		anim.SetBool("run",_run);
		anim.SetBool("jump",_jump);
		anim.SetBool("dead",_dead);
	}
	void SelectGun(){
		if (bulletindex==0){
			spGun.sprite=_spGun[0];
		}
		if (bulletindex==1){
			spGun.sprite=_spGun[1];
		}
		if (bulletindex==2){
			spGun.sprite=_spGun[2];
		}
		if (bulletindex==3){
			spGun.sprite=_spGun[3];
		}
	}
	public void StopMove(){
		_run=false;
	}
	public void MoveLeft(){
		if (_dead){
			return;
		}
		// Vector2.left*-5 is +5 along local x; with the 180° y rotation, local x points to world
		// left.
		transform.Translate(Vector2.left*-5*Time.deltaTime);
		transform.eulerAngles=new Vector3(0,180,0);
		_run=true;

	}
	public void MoveRight(){
		if (_dead){
			return;
		}
		transform.Translate(Vector2.right*5*Time.deltaTime);
		transform.eulerAngles=Vector3.zero;
		_run=true;

	}
	public void Jump(){
		if (_dead){
			return;
		}
		_jump=true;
		// _jump is set even in mid-air for the animator, but velocity is applied only when
		// grounded.
		if(isGrounded){
			rb.velocity = Vector2.up * 8;
			isGrounded = false;
		}
	}
	public void Defeated(int damage){
		hp-=damage;
	}
	public void ShootAttackDown(){
		if (_dead){
			return;
		}
		if(!_attack){
			if (bulletindex==0){
				AudioControl.Instance.OpenSound("gun");
				GameObject bullets=Instantiate(bullet[0],checkshoot.position,Quaternion.identity);
				bullets.GetComponent<Rigidbody2D>().velocity=transform.right*10;
			}
			// The pistol spends no ammo; the laser needs and spends one round.
			if (bulletindex==3&&bulletnumber>=1){
				AudioControl.Instance.OpenSound("laze");
				GameObject bullets=Instantiate(bullet[2],new Vector3(checkshoot.position.x+0.074f,checkshoot.position.y-0.028f,0),Quaternion.identity);
				if (transform.eulerAngles.y==180){
					bullets.transform.eulerAngles=new Vector3(0,180,0);
				}
				bulletnumber--;
			}
			timeattack=0;
			_attack=true;
		}
	}
	public void ShootAttackPress(){
		if (_dead){
			return;
		}
		if (bulletnumber>=1){
			if (bulletindex==1){
				timeshoot+=Time.deltaTime;
				// Both held weapons share timeshoot. At 60 fps the 0.02 s machine-gun gap is
				// reached every second frame, about 30 rounds a second; flame fires every 0.2 s,
				// spawned 0.6 toward the facing side.
				if (timeshoot>=0.02f){
					AudioControl.Instance.OpenSound("gun");
					GameObject bullets=Instantiate(bullet[0],checkshoot.position,Quaternion.identity);
					bullets.GetComponent<Rigidbody2D>().velocity=transform.right*10;
					bulletnumber--;
					timeshoot=0;
				}
			}
			if (bulletindex==2){
				timeshoot+=Time.deltaTime;
				if (timeshoot>=0.2f){
					if (transform.eulerAngles.y==0){
						AudioControl.Instance.OpenSound("fire");
						Instantiate(bullet[1],new Vector3(checkshoot.position.x+0.6f,checkshoot.position.y,0),Quaternion.identity);
					}
					if (transform.eulerAngles.y==180){
						AudioControl.Instance.OpenSound("fire");
						GameObject bullets=Instantiate(bullet[1],new Vector3(checkshoot.position.x-0.6f,checkshoot.position.y,0),Quaternion.identity);
						bullets.transform.eulerAngles=new Vector3(0,180,0);
					}
					bulletnumber--;
					timeshoot=0;
				}
			}
		}
	}
	public void ShootBom(){
		if (_dead){
			return;
		}
		if (bomnumber>=1){
			GameObject bullets=Instantiate(bullet[3],new Vector3(checkshoot.position.x-0.1f,checkshoot.position.y,0),Quaternion.identity);
			// The launch direction uses the player's world y: at y = 0 facing right it is (1, 4),
			// about 76° upward, at speed 8.
			bullets.GetComponent<Rigidbody2D>().velocity=new Vector2(transform.right.x,transform.position.y+4).normalized*8;
			bomnumber--;
		}
	}
	void OnTriggerEnter2D(Collider2D other){
		// Enemy hits deal bomb 25, bullet 5, laser 25 and fire 6, and the last kind selects the
		// death animation and sound; bomb objects are left in place.
		if (other.gameObject.tag=="bomE"){
			_indexdead=1;
			hp-=25;
		}
		if (other.gameObject.tag=="bulletE"){
			_indexdead=0;
			hp-=5;
			Instantiate(effectdead,other.gameObject.transform.position,Quaternion.identity);
			Destroy(other.gameObject);
		}
		if (other.gameObject.tag=="lazeE"){
			_indexdead=2;
			hp-=25;
			Instantiate(effectdead,other.gameObject.transform.position,Quaternion.identity);
			Destroy(other.gameObject);
		}
		if (other.gameObject.tag=="fireE"){
			_indexdead=1;
			hp-=6;
			Destroy(other.gameObject);
		}
	}
	
}
