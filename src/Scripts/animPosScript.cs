/*
 * Plays the ani clip and counts swings. setRotation sets both rotation and the clip speed, and
 * Update adds one repeat each time rotation falls to 0.2 or below after having reached 0.8.
 */
using UnityEngine;
using UnityEngine.UI;

public class animPosScript : MonoBehaviour {
	public float 	rotation;
	public int 		repeat;
	GameObject 		target;
	Image 			img;
	public bool 	fent= true;
	
	void Start() {
		GetComponent<Animation>().Play("ani");
		target = GameObject.Find("img_karakter");
		img = target.GetComponent<Image>();
	}
	
	void Update() {
		Debug.Log("rot = " + rotation);
		if ((rotation <= 0.2f) && !fent) {
			fent = true;
			repeat++;
			Debug.Log("REPEAT = " + repeat);
		} else if ((rotation >= 0.8f) && fent) {
			fent = false;
		}
	}

	public void setRotation(float newRotation) {
		rotation = newRotation;
		GetComponent<Animation>()["ani"].speed = newRotation;
	}
}
