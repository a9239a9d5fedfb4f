/*
 * Serializable record of one hit's damage, knockback, freeze time and money reward; the
 * constructor leaves m_Diamond at 0.
 */
using UnityEngine;
using System;

[Serializable]
public class DamageUnit
{
	public int m_Damage;
	public float m_KnockbackDistance;
	public float m_EffectFreezeTime;
	public int m_Money;
	public int m_Diamond;

	public DamageUnit(int Damage, float KnockbackDistance, float EffectFreezeTime, int Money)
	{
		m_Damage = Damage;
		m_KnockbackDistance = KnockbackDistance;
		m_EffectFreezeTime = EffectFreezeTime;
		m_Money = Money;
	}

}
