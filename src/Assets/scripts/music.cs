/*
 * Plays music1's audio when sound is 1 and keeps it across scene loads.
 */
using UnityEngine;

public class music : MonoBehaviour {
	public GameObject music1;
	
	void Start () {
		if(mainSceneScript.sound == 1){
			music1.GetComponent<AudioSource>().Play();
		}
		
	}

	void Update () {
		DontDestroyOnLoad(music1);
	}
}
