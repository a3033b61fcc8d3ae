/*
 * Runs a slider-driven endurance exercise in which the negated animation speed is the meter.
 * Moving the slider fully up and down lowers the speed, and Update raises it more each second, so
 * holding the meter up gets harder. The session ends when the meter drops to zero, with rewards
 * based on whole seconds lasted.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;

public class bicycleScript : MonoBehaviour
{

    string animName = "anim_bicycle";
    float percent = 0.5f;
    private float difficulty;
    public Image img_meter, img_meter_csik;
    int reps;
    bool isStarted, isFent;
    public Text txt_repeats;
    float startTime;

    public Slider slider;

    // Use this for initialization
    void Start()
    {
        difficulty = mainSceneScript.setDifficulty() * 0.05f;
        loadCharacter.LoadFullCharacter();
        isStarted = false;
        // Until the first slider move, the meter keeps its starting 0.5.
        GetComponent<Animation>()[animName].speed = -1;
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
            // The added amount scales with elapsed whole seconds; at 20 s with difficulty d, speed
            // climbs 20·d per second.
            GetComponent<Animation>()[animName].speed += reps * difficulty * Time.deltaTime;
            percent = -GetComponent<Animation>()[animName].speed;
            reps = (int)(Time.time - startTime);
            txt_repeats.text = reps + " SEC";

            Debug.Log(reps);
            if (percent <= 0)
            {
                hideButtons();
                percent = 0;
                // Integer division means 52 seconds gives -10, 10 and 2.
                trainingEndScript.TrainingEnd(-reps / 5, reps / 5, reps / 25);
                isStarted = false;
                GetComponent<Animation>().Stop(animName);
            }
            if (percent >= 1)
            {
                // Keeps percent just under 1.
                GetComponent<Animation>()[animName].speed = -0.99f;

            }
            // The height is 703·percent and the centre is 351·percent - 351, so the lower edge
            // stays at about -351 as the bar grows.
            img_meter_csik.rectTransform.sizeDelta = new Vector2(86, 703 * percent);
            img_meter_csik.transform.localPosition = new Vector2(0, 351 * percent - 351);
        }
    }

    void hideButtons()
    {
        slider.transform.localPosition = new Vector2(1500, 0);
    }

    public void valueChange()
    {
        if (!isStarted)
        {
            isStarted = true;
			startTime = Time.time;
            GetComponent<Animation>()[animName].speed = -0.2f;
        }
        // The slider must pass above 0.8 and then below 0.2 in turn; each crossing adds 0.05 to
        // percent.
        if (!isFent && slider.value > 0.8f)
        {
            Debug.Log("SS");
            GetComponent<Animation>()[animName].speed -= 0.05f;
            isFent = true;
        }
        if (isFent && slider.value < 0.2f)
        {
            Debug.Log("XX");
            GetComponent<Animation>()[animName].speed -= 0.05f;
            isFent = false;
        }
    }
}
