/*
 * Runs a level countdown shown on a slider and fails the level when time runs out. Enable
 * initialises on its first call, then waits one second before the countdown starts. Update then
 * drains runningTime and writes its fraction of TargetTime to the slider. On reaching zero it sets
 * the shared completion flag and raises TimerComplete with the timer-failure scenario.
 */
using UnityEngine;
using System;

public class TimerIndicator : MonoBehaviour {
    public UISlider TimeSlider;
    public float TargetTime;
    float runningTime;
    bool isActive;
    bool delayRunning;
    float delayTime;
    float normalizeTime;

    /// <summary>
    /// Static, so it is shared by every TimerIndicator. While it is true, Update returns early for
    /// all of them until InitalizeTimer or the start of a game scene clears it.
    /// </summary>
    public static bool IsTimerComplete = false;
    bool isInitalized;

    public event EventHandler<LevelCompleteEventArgs> TimerComplete;

    protected void OnTimerComplete(LevelCompleteEventArgs args)
    {
        if (TimerComplete != null)
        {
            TimerComplete(this, args);
        }
    }

    void InitalizeTimer() {
        isInitalized = true;
        IsTimerComplete = false;
        isActive = false;
        delayRunning = false;
        // The target is cast to int, so a level time of 30.7 becomes 30 seconds, and runningTime
        // starts full.
        TargetTime = (int)Singleton<LevelDataHelper>.Instance.TargetTime;
        runningTime = TargetTime;
    }
    public void Enable()
    {
        if (!isInitalized)
        {
            InitalizeTimer();
        }
        isActive = false;
        delayRunning = true;
        delayTime = 0;
    }
    public void Disable()
    {
        isActive = false;
        delayRunning = false;
        delayTime = 0;

    }

    void Update() {
        if (IsTimerComplete)
        {
            return;
        }
        if (isActive)
        {
            runningTime -= Time.deltaTime;
            // With TargetTime 30 and 15 seconds left, the slider is set to 0.5.
            normalizeTime = runningTime / TargetTime;
            TimeSlider.value = normalizeTime;
            if (runningTime <= 0.0f)
            {
                runningTime = 1;
                isActive = false;
                IsTimerComplete = true;
                OnTimerComplete(new LevelCompleteEventArgs(LevelCompleteScenario.LevelFailedTimmerComplete));
            }
        }

        if (delayRunning)
        {
            delayTime += Time.deltaTime;
            // Adds frame time, so the countdown turns on in the first frame after one second has
            // passed.
            if (delayTime >= 1.0f)
            {
                isActive = true;
                delayRunning = false;
                delayTime = 0;
            }
        }
    }
}
