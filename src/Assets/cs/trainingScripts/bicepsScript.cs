/*
 * Runs a tap-driven rep exercise that reads the animation's normalizedTime as the meter. Each
 * press lifts the meter by percentUp, while the animation playing backward pulls it down. Reaching
 * the top counts a rep, locks the button until the meter falls to half and makes the fall faster.
 * The session ends when the meter reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;

public class bicepsScript : MonoBehaviour
{

    string animName = "anim_biceps";
    /// <summary>
    /// Read from mainSceneScript when the component is constructed, so a later change there is not
    /// seen.
    /// </summary>
    float percentUp = mainSceneScript.percentUp;
    float percent = 0.5f;
    private float difficulty;
    public Image img_meter, img_meter_csik;
    int reps;
    bool isStarted, isFent;
    public Text txt_repeats;

    public Button btn_up;

    // Use this for initialization
    void Start()
    {
        difficulty = mainSceneScript.setDifficulty();
        loadCharacter.LoadFullCharacter();
        isStarted = false;
        // Speed 0 holds the pose at half until the first press.
        GetComponent<Animation>()[animName].speed = 0;
        GetComponent<Animation>()[animName].normalizedTime = percent;
        GetComponent<Animation>().Play(animName);
        txt_repeats.text = reps + " REP";
        img_meter_csik.rectTransform.sizeDelta = new Vector2(86, 703 * percent);
        img_meter_csik.transform.localPosition = new Vector2(0, 351 * percent - 351);
    }

    // Update is called once per frame
    void Update()
    {
        if (isStarted)
        {
            percent = GetComponent<Animation>()[animName].normalizedTime;

            if (percent <= 0)
            {
                hideButtons();
                percent = 0;
                GetComponent<Animation>()[animName].normalizedTime = percent;
                // Integer division means 12 reps gives -12, 12 and 2.
                trainingEndScript.TrainingEnd(-reps, reps, reps / 5);
                isStarted = false;
                GetComponent<Animation>().Stop(animName);
            }
            // normalizedTime restarts at 0.891 (0.99 × 0.9), and speed drops by reps·difficulty
            // each rep, so the drops add up. With difficulty d, speed is -0.2-d after rep 1 and
            // -0.2-3d after rep 2.
            if (percent >= 1)
            {
                isFent = true;
                percent = 0.99f;
                GetComponent<Animation>()[animName].normalizedTime = percent * 0.9f;
                reps++;
                txt_repeats.text = reps + " REP";
                GetComponent<Animation>()[animName].speed -= reps * difficulty;
                img_meter_csik.color = new Color(1, 0, 0);
            }
            // The red bar marks the locked state; the lock clears and the bar turns green once the
            // meter falls to 0.5.
            if (isFent && percent <= 0.5f)
            {
                isFent = false;
                img_meter_csik.color = new Color(0, 1, 0);
            }
            img_meter_csik.rectTransform.sizeDelta = new Vector2(86, 703 * percent);
            img_meter_csik.transform.localPosition = new Vector2(0, 351 * percent - 351);
        }
    }

    void hideButtons()
    {
        btn_up.transform.localPosition = new Vector2(1500, 0);
    }

    public void buttonPress()
    {
        if (!isStarted)
        {
            isStarted = true;
            GetComponent<Animation>()[animName].speed = -0.2f;
        }
        // percent here is the value from the last Update, not the live normalizedTime.
        if (!isFent)
        {
            percent = percent + percentUp;
            GetComponent<Animation>()[animName].normalizedTime = percent;
        }
    }
}
