/*
 * Drives the gym floor menu. Each exercise button calls training with an exercise number. It
 * checks the shared energy and repeat counters on mainSceneScript, then loads that exercise scene,
 * plays a level-gate dialog, or opens a blocking panel. Panels are shown and hidden by moving them
 * on or off screen. setDialog records whether a panel is open, and while one is, scene loads and
 * Exit do nothing.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class gymmainScript : MonoBehaviour
{
	public Image imgInfo;
	public Image img_exit;
	public Image img_3time;

	private bool isDialog;

	void Start ()
	{
		mainSceneScript.handOpen = true;
		loadCharacter.LoadFullCharacter ();
		AirScript.stopAirBannerAdBottom ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	/// <summary>
	/// Moves the panel to (0,0) and parks the exit button at y 2000, off screen, until hide_3times
	/// puts it back at (630,266).
	/// </summary>
	private void show_3times ()
	{
		setDialog (1);
		img_3time.transform.localPosition = new Vector2 (0, 0);
		img_exit.transform.localPosition = new Vector2 (0, 2000);
	}
	
	public void hide_3times ()
	{
		setDialog (0);
		img_3time.transform.localPosition = new Vector2 (0, 2000);
		img_exit.transform.localPosition = new Vector2 (630, 266);
	}
	private void show_info ()
	{
		setDialog (1);
		imgInfo.transform.localPosition = new Vector2 (0, 0);
		img_exit.transform.localPosition = new Vector2 (0, 2000);
	}
	
	public void hide_info ()
	{
		setDialog (0);
		imgInfo.transform.localPosition = new Vector2 (0, 2000);
		img_exit.transform.localPosition = new Vector2 (630, 266);
	}

	public void setSkinCity() {
		dialogScript.setSkin("city");
	}

	/// <summary>
	/// Any value other than 1 clears the flag, so both 0 and 2 count as closed.
	/// </summary>
	public void setDialog (int i)
	{
		Debug.Log ("isDialog= " + i);
		if (i == 1) {
			isDialog = true;
		} else {
			isDialog = false;
		}
	}
	
	public void training (int i)
	{
		// Below 20 energy nothing is counted and the info panel opens instead.
		if (mainSceneScript.energy >= 20) {
			// Counts consecutive picks of one exercise. Choosing 5 three times gives times 1, 2, 3
			// and loads the scene each time. The fourth pick makes times 4, opens the panel and
			// loads nothing. Picking a different exercise resets the count to 1.
			if (mainSceneScript.excercise != i) {
				mainSceneScript.excercise = i;
				mainSceneScript.times = 1;
			} else {
				mainSceneScript.times++;
				if (mainSceneScript.times >= 4) {
					show_3times ();
				}
			}
			if (mainSceneScript.times < 4) {
				switch (i)
				{
				case 1:
					if(!isDialog) scottScene();
					break;
				case 2:
					if(!isDialog) start_end.Ending("chestScene");
					break;
				case 3:
					if(!isDialog) start_end.Ending("runningScene");
					break;
				case 4:
					if(!isDialog) bycicleScene();
					break;
				case 5:
					if(!isDialog) start_end.Ending("bicepsScene");
					break;
				case 6:
					if(!isDialog) start_end.Ending("squatScene");
					break;
				case 7:
					if(!isDialog) start_end.Ending("abs1Scene");
					break;
				case 8:
					if(!isDialog) calfScene();
					break;
				case 9:
					if(!isDialog) shoulderScene();
					break;
				}
				mainSceneScript.handOpen = false;
			}
		} else {
			Debug.Log("SHOWINFO");
			show_info ();
		}
	}

	/// <summary>
	/// Exercises 1, 9, 4 and 8 need character level 5, 12, 18 and 30. A lower level gets a gym
	/// dialog instead of the scene.
	/// </summary>
	private void scottScene(){
		if(mainSceneScript.characterLevel >=5) start_end.Ending("scottScene");
		else dialogScript.playGymDialog("scott");
	}

	private void shoulderScene(){
		if(mainSceneScript.characterLevel >=12) start_end.Ending("shoulderScene");
		else dialogScript.playGymDialog("shoulder");
	}

	private void bycicleScene(){
		if(mainSceneScript.characterLevel >=18) start_end.Ending("bicycleScene");
		else dialogScript.playGymDialog("bycicle");
	}

	private void calfScene () {
		if(mainSceneScript.characterLevel >=30) start_end.Ending("calfScene");
		else dialogScript.playGymDialog("calf");
	}

	public void Exit ()
	{
		if (!isDialog) {
			start_end.Ending ("cityScene");
		}
	}
}
