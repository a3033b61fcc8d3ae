/*
 * Start configures AirScript and calls startAirBanner360Ad. Update adds up frame time and loads
 * "startingScene" once more than two seconds have passed, and the public methods load scenes when
 * called.
 */
using UnityEngine;
using UnityEngine.UI;

public class splashSceneScript : MonoBehaviour {

	float time = 0;

	public Text text;

    void Start () {
		AirScript.setConfig("YOUR_APP_ID","YOUR_API_KEY","0","EnableSDK","Yes");
		AirScript.startAirBanner360Ad();
    }

    public void startingScene() { Application.LoadLevel("startingScene");
    }
	public void startingScene2() { Application.LoadLevel("startingScene2");
	}
    public void characterCreator() {
		Application.LoadLevel("characterCreatorScene");
    }

	// Update is called once per frame
	void Update () {
		if (time <=2) {time += Time.deltaTime;} else {	Application.LoadLevel("startingScene");}
	}
}
