/*
 * Event data carrying the LevelCompleteScenario that a finished level ended in.
 */
using System;
using UnityEngine;

public class LevelCompleteEventArgs : EventArgs
{
    public LevelCompleteScenario Scenario;
    public LevelCompleteEventArgs(LevelCompleteScenario scenario)
    {
        Scenario = scenario;
    }
}
