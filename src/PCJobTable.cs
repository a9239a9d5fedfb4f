/*
 * Asset holding player move speed, bounds, charge timings and sounds, with three JobUnit slots by
 * default.
 */
using UnityEngine;

public class PCJobTable : ScriptableObject
{
	public float m_MoveSpeed = 150;
	public float m_HalfBound = 35;
	public float m_ChargeBeginTime = 0.3f;
	public float m_ChargeTime = 5;
	public AudioClip m_ChargeSound1;
	public AudioClip m_ChargeSound2;
	public JobUnit[] m_Job = new JobUnit[3];
}
