/*
 * Runs a boss tank with a health bar, continuous fire toggled by StartAttack and StopAttack, a
 * laser shot and a ballistic lob aimed at the player. Range follows the gun enemy's rule: within
 * one unit less than the player's distance when the tank became visible. At zero hp it shows a win
 * ad and plays a sound, and after 2.4 s Dead adds 1000 score, reports the win and destroys the
 * tank.
 */
using UnityEngine;

public class Tank : MonoBehaviour {
	Animator anim;
	Transform checkshoot;
	float AngleFire=-75;
	bool _checkdead=false;
	Transform player;
	Transform spHP;
	public float hpdf;
	float hp=100;
	public GameObject[] bullet;
	public bool _checkcamera;
	bool _attack;
	bool _dead=false;
	float timeshoot;
	float timedead;
	public SDK.Api.InterstitialAdControl interAdControl;
	bool _inrange=false;
	Vector3 tfplayer;
	// Use this for initialization
	void Start () {
		anim=GetComponent<Animator>();
		checkshoot=transform.GetChild(0);
		player=GameObject.FindGameObjectWithTag("Player").transform;
		spHP=transform.GetChild(1);
		interAdControl=new SDK.Api.InterstitialAdControl();
		// hp starts at the inspector value hpdf, which also scales the health bar.
		hp=hpdf;
	}

	// Update is called once per frame
	void Update () {
		Check();
		anim.SetBool("dead",_dead);
		if (hp<=0&&!_dead){
			interAdControl.loadAndShowAds("win_game");
			AudioControl.Instance.OpenSound("no2");
			_dead=true;
		}
		if (hp>=0){
			// Bar width is hp/hpdf*0.65: with hpdf 200 and hp 100 the x scale is 0.325.
			spHP.localScale=new Vector3(hp/hpdf*0.65f,1.5f,0);
		}
		if (_dead){
			timedead+=Time.deltaTime;
			if (timedead>=2.4f){
				Dead();
				timedead=0;
			}
		}
		ShootAttackPress();
	}
	void Dead(){
		if (_checkdead){
			return;
		}
		player.GetComponent<Player>().score+=1000;
		GameManagerDemo.Instance.WinCall();
		_checkdead=true;
		Destroy(gameObject);
	}
	void ShootBom(){
		if (_dead){
			return;
		}
		if (_inrange){
			Vector3 Vd = (player.position - checkshoot.position);
			AngleFire=75*transform.right.x;
			// Launch speed so a projectile at AngleFire lands on the player: v0 = sqrt(g dx^2 / (2
			// cos^2 a (dx tan a - dy))). If the bracket is not positive no lob reaches, and none is fired.
			if (Vd.x*Mathf.Tan(AngleFire*Mathf.Deg2Rad)<=Vd.y){
				return;
			}
			// Example: dx = 5, dy = 0, a = 75°, g = 9.81 gives 245.25 / (0.067·2·18.66) ≈ 98, so
			// V0 ≈ 9.9, and the range V0²·sin150°/g ≈ 5 matches dx.
			float V0 = Mathf.Sqrt((-Physics2D.gravity.y*Vd.x*Vd.x)/(Mathf.Cos(AngleFire*Mathf.Deg2Rad) *
			                                                       Mathf.Cos(AngleFire*Mathf.Deg2Rad)*2*((Vd.x*Mathf.Tan(AngleFire*Mathf.Deg2Rad))-Vd.y)));
			GameObject bullets=Instantiate(bullet[1],checkshoot.position,Quaternion.identity);
			// The direction (right.x, tan a · right.x) points 75° above horizontal on the facing
			// side: a takes the sign of right.x, and the product cancels it in y.
			bullets.GetComponent<Rigidbody2D>().velocity=new Vector2(transform.right.x,Mathf.Tan(AngleFire*Mathf.Deg2Rad)*transform.right.x).normalized*V0;
		}
	}
	void ShootAttackPress(){
		if (_dead){
			return;
		}
		if (_attack&&_inrange){
			timeshoot+=Time.deltaTime;
			if (timeshoot>=0.02f){
				AudioControl.Instance.OpenSound("gun");
				GameObject bullets=Instantiate(bullet[0],checkshoot.position,Quaternion.identity);
				bullets.GetComponent<Rigidbody2D>().velocity=transform.right*10;
				timeshoot=0;
			}
		}
	}
	void StartAttack(){
		_attack=true;
	}
	void StopAttack(){
		_attack=false;
	}
	void ShootAttackDown(){
		if (_dead){
			return;
		}
		if (_inrange){
			AudioControl.Instance.OpenSound("laze");
			GameObject bullets=Instantiate(bullet[2],checkshoot.position,Quaternion.identity);
			if (transform.eulerAngles.y==180){
				bullets.transform.eulerAngles=new Vector3(0,180,0);
			}
		}
	}
	
	/// <summary>
	/// Hits deal bomb 10, bullet 5, laser 8 and fire 6; bullet objects are not destroyed here.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag=="bom"){
			hp-=10;
			Destroy(other.gameObject);
		}
		if (other.gameObject.tag=="bullet"){ 
			hp-=5;
		}
		if (other.gameObject.tag=="laze"){
			hp-=8;
			Destroy(other.gameObject);
		}
		if (other.gameObject.tag=="fire"){
			hp-=6;
			Destroy(other.gameObject);
		}
	}
	/// <summary>
	/// Sound hooks that pass a name straight to AudioControl.
	/// </summary>
	void Opentank(string name){
		AudioControl.Instance.OpenSound(name);
	}
	void Stoptank(string name){
		AudioControl.Instance.StopSound(name);
	}
	void OnBecameVisible() {
		tfplayer=player.position;
		_checkcamera=true;
	}
	
	void OnBecameInvisible() {
		_checkcamera=false;
	}
	void Check(){
		if ((_checkcamera)&&(Vector2.Distance(player.position,transform.position)<=
		    Vector2.Distance(tfplayer,transform.position)-1)){
				_inrange=true;
		}
		if (Vector2.Distance(player.position,transform.position)>Vector2.Distance(tfplayer,transform.position)-1){
			_inrange=false;
		}
	}
	
}
