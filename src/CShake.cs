/*
 * Shakes a GameObject by jittering its local x and y around the position it had when Shake was
 * called. Init sets the target, and Shake starts a shake that fades linearly from intensity 5 to
 * 0. Update must run once per frame to move the object and to restore it when the shake ends.
 */
using Pure.Util;
using System;
using UnityEngine;


public class CShake
{
    GameObject m_shakeObj;
    Vector3 m_originPosition;
    float m_shake_intensity;
    float m_shakeRate;


    float m_intensity = 5f;
    float m_decrement = 10f;

    float m_shakeRateCount = 1f;

    public CShake()
    {
    }
    public void Init( GameObject obj )
    {
        m_shakeObj = obj;
    }

    public void Update()
    {
        if (m_shake_intensity > 0)
        {
            if (Time.timeScale > 0) {
                // The number of frames between jitters scales with 1/timeScale. At timeScale 0.5
                // the rate is 2, so the object moves every other frame; at timeScale 0 nothing
                // changes.
                m_shakeRate = 1/Time.timeScale;
            }else{
                return;
            }
            if (m_shakeRateCount >= m_shakeRate)
            {
                m_shakeObj.transform.localPosition = new Vector3( m_originPosition.x + UnityEngine.Random.Range( -m_shake_intensity, m_shake_intensity ), m_originPosition.y + UnityEngine.Random.Range( -m_shake_intensity, m_shake_intensity ), m_originPosition.z );
                m_shakeRateCount = 1;
            }else{
                m_shakeRateCount ++;
            }
            m_shake_intensity -= Time.deltaTime * m_decrement;

            //設定鏡頭還原
            if (m_shake_intensity <= 0)
            {
                m_shakeObj.transform.localPosition = m_originPosition;
                m_shake_intensity = 0;
            }
        }
    }

    public void Shake( float second = 0.5f )
    {
        // A call made while a shake is running is ignored, so the origin is never recaptured from
        // a displaced position.
        if (m_shake_intensity == 0)
        {
            if (m_shakeObj == null)
            {
                Debug.LogWarning("CShake no Init()!");
                return;
            }
            m_originPosition = m_shakeObj.transform.localPosition;
            m_shake_intensity = m_intensity;
            m_shakeRate = 0;
            m_shakeRateCount = 1;
            if (second <= 0.0f)
            {
                return;
            }
            // With the default 0.5 s the decrement is 5 / 0.5 = 10 per second. A non-positive
            // duration returns before this line and keeps the previous decrement.
            m_decrement = m_intensity / second;
        }
    }


    public void StopShake()
    {
        m_shakeObj.transform.localPosition = m_originPosition;
        m_shake_intensity = 0;
    }
}
