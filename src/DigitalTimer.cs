/*
 * Runs a countdown game clock: every Interval/60 real seconds it subtracts Interval seconds from
 * CurrentTime, so the clock runs 60 times faster than real time. Each frame the text shows
 * CurrentTime as hours and minutes. At zero the ticking stops and UIHandler.TimeOver is called.
 * For example, with MaxTime 3600 the clock reaches zero on tick 515 (515 × 7 ≥ 3600), about 60
 * real seconds after it starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class DigitalTimer : MonoBehaviour {
    public float MaxTime = 0;
    public float CurrentTime = 0;
    public float CurrentTimeSeconds;
    public string formatedTime;
    public Text TimerText;
    public UIHandler UIHandler;
    public bool isRunning;

    private float Interval = 7;

	// Use this for initialization
	void Start () {
        StartTimer(MaxTime);
	}

    void TimerTickMS()
    {
        // Each tick removes 7 clock seconds.
        CurrentTime -= Interval;
        TimeOver();
    }
	
	// Update is called once per frame
	void Update () {

        //Set FormatedTimee
        this.CurrentTimeSeconds = CurrentTime / 60;
        this.formatedTime = GetTImeValueFormated();
        this.TimerText.text = GetTImeValueFormated();

    }

    public void ResetTimer() {

        CurrentTime = MaxTime;
    }

    string GetTImeValueFormated() {
        System.TimeSpan t = System.TimeSpan.FromSeconds(CurrentTime);
        // Seconds are dropped, and Hours is the 0–23 component, so 3605 shows as "01:00".
        string answer = string.Format("{0:D2}:{1:D2}", t.Hours, t.Minutes);
        return answer;

    }

    public void StartTimer(float startTime ) {
        
        // Cancels any pending ticks first, so a restart never leaves two repeating ticks running.
        if(isRunning){
            CancelInvoke("TimerTickMS");
        }

        Debug.Log("StartTimer " + startTime);
        InvokeRepeating("TimerTickMS", Interval/60, Interval/60);
        isRunning = true;
        CurrentTime = startTime;
        TimerText.text = GetTImeValueFormated();

    }

    public void StopTimer() {

        if (isRunning)
        {
            isRunning = false;
            CancelInvoke("TimerTickMS");
        }
    }

    public void TimeOver()
    {
        if (CurrentTime <= 0.0f)
        {
            Debug.Log("Time's Up . . . . .. . . . .  .");
            CancelInvoke("TimerTickMS");
            this.UIHandler.TimeOver();
        }
    }

    

    /// <summary>
    /// Keeps CurrentTime, so ResumeTimer continues from the same value.
    /// </summary>
    public void PauseTimer()
    {

        if (isRunning)
        {
            isRunning = false;
            CancelInvoke("TimerTickMS");
        }
    }


    public void ResumeTimer()
    {
        if (!isRunning)
        {
            InvokeRepeating("TimerTickMS", Interval/60, Interval/60);
            isRunning = true;

        }

    }

}
