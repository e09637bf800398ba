/*
 * Countdown task. StartGame loads minutes and seconds from taskTime and starts the clock, and
 * Update then ticks one second each time a second of frame time passes, writing m:s to the UI
 * clock. At zero it stops, calls the helicopter, hides the task info and plays a time-up sound. In
 * the last 15 seconds each tick plays an alarm.
 */
using UnityEngine;

public class TaskTime : MonoBehaviour
{
    public ObjectTaskTime taskTime;
    public int m;
    public int s;
    private bool isCountDown;
    private float countTimeClock = 1;
    private void OnEnable()
    {
        GameManager_Controll.Instance.uiManager.infoTaskTime.SetActive(true);
    }

    private void Update()
    {
        // Deactivates itself when no game manager exists, since every step below goes through it.
        if(GameManager_Controll.Instance == null)
        {
            this.gameObject.SetActive(false);
            return;
        }
        ClockCountDown();
    }
    public void StartGame()
    {
        m = taskTime.minute;
        s = taskTime.seconds; ;
        countTimeClock = 1;
        isCountDown = true;
        // Seconds are not zero-padded, so 2 minutes 5 seconds shows as 2:5.
        GameManager_Controll.Instance.uiManager.txtClock.text = m + ":" + s;
    }
    public void ClockCountDown()
    {
        if (!isCountDown)
        {
            return;
        }
        // Only whole-second ticks change m and s, and frame time left over past zero is dropped
        // when the counter resets to 1.
        countTimeClock -= Time.deltaTime;
        if (countTimeClock < 0)
        {
            countTimeClock = 1;
            s--;
            // Borrows a minute, so 1:0 becomes 0:59 on the next tick.
            if (s < 0)
            {
                s = 59;
                m--;
            }
            GameManager_Controll.Instance.uiManager.txtClock.text = m + ":" + s;
            // Ends at 0:0. With m at 0 the alarm plays for s from 14 down to 1, because 0 is
            // caught by this branch first.
            if (m <= 0 && s <= 0)
            {
                isCountDown = false;
                m = 0;
                s = 0;
                GameManager_Controll.Instance.CallHelicopter();
                GameManager_Controll.Instance.uiManager.infoTaskTime.SetActive(false);
                Singleton<SoundManager>.Instance.PlayClip(SoundType.TimeUp);
            }else if (m == 0 && s < 15)
            {
                Singleton<SoundManager>.Instance.PlayClip(SoundType.TimeAlarm);
            }
        }
    }
}
