/*
 * Reports seconds elapsed since the class was first initialized, measured by wall-clock DateTime
 * rather than Unity's time.
 */
using System;
using UnityEngine;

public class TimeHelper : MonoBehaviour {

    private static DateTime m_StartTime = DateTime.Now;
    public static float realtimeSinceStartup
    {
        get
        {
            TimeSpan span = DateTime.Now.Subtract(m_StartTime);
            return (float)span.TotalSeconds;
        }
    }

}
