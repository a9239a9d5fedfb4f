/*
 * Measures the time since construction and logs it as hours:minutes:seconds. After 1 h 2 min 3.5
 * s, Show("x") logs "01:02:3.5 x".
 */
using Pure.Util;
using UnityEngine;


public class CTimeCount
{
    System.DateTime m_Time; // StopWatch

    public CTimeCount()
    {
        m_Time = System.DateTime.Now;
    }

    public void Show( string str = "" )
    {
        System.TimeSpan ts = System.DateTime.Now.Subtract( m_Time );
        float time = ts.Seconds + ts.Milliseconds / 1000.0f;

        Debug.Log( string.Format( "{0:00}:{1:00}:{2} {3}",
            (int)ts.TotalHours,
            ts.Minutes,
            time,
            str
            ) );
    }
}
