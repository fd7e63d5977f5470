/*
 * Loads NextScenes five seconds after being enabled, counting unscaled time.
 */
using UnityEngine;

public class LoadingScenesControll : MonoBehaviour {
	public string NextScenes;
	private float countTime = 5f;
	void OnEnable () { 
		countTime = 5f;
	}
	
	void Update () {
		countTime -= Time.unscaledDeltaTime;

		if( countTime <= 0f)
		{			
			// Setting a large value stops Next from repeating on later frames.
			countTime = 150f;
			Next();
		}
	}
		
	void Next()
	{
		Application.LoadLevel(NextScenes);
	}
}
