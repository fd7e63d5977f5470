/*
 * Destroys its object timeds seconds after Start through a delayed Invoke of Des.
 */
using UnityEngine;

public class DesObj : MonoBehaviour {

    public float timeds;
	// Use this for initialization
	void Start () {
        Invoke("Des", timeds);
	}	
	void Update () {
		
	}
    void Des()
    {
        Destroy(gameObject);
    }
}
