using UnityEngine;

/// <summary>
/// Moves every child's particle renderer onto the "charater" layer so particles draw with the
/// characters; each child must have that component.
/// </summary>
public class ParticleEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		for (int i=0;i<gameObject.transform.GetChildCount();i++){
			GameObject child=gameObject.transform.GetChild(i).gameObject;
			child.GetComponent<ParticleRenderer>().sortingLayerName="charater";
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
