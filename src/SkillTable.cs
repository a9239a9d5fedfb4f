/*
 * Holds serializable skill and job definitions. SkillUnitBase carries the shared fields and
 * read-only properties. Damage, KnockbackDistance and EffectFreezeTime are virtual and return 0 in
 * the base, so of the subclasses shown only SkillUnit supplies values from its own fields.
 * PCSkillUnit adds an ID and pose name and keeps the zero defaults. JobUnit groups an animation
 * name, three skill slots and one job's sounds.
 */
using UnityEngine;
using System;

[Serializable]
public class SFX
{
	public string m_Name;
	public float m_X;
	public float m_Y;
}

[Serializable]
public class SkillUnitBase
{
	public int m_SkillType;
	public float m_DamageIncreaseRate;
	public int m_HitNum = 1;
	public float m_Range;
	public string m_HitSfxName;
	public string m_FlyItemName;
	public float m_FlyItemSpeed;
	public float m_FlyItemSize;
	public float m_FlyItemX = 35;
	public float m_FlyItemY = 10;
	public int m_FlyItemAmount = 1;
	public float m_FlyItemDelayTime = 0.3f;
	public int m_AttackLine = 1;
	public string m_AttackSfx;
	public float m_AttackSfxPosX;
	public float m_AttackSfxPosY;
	public bool m_MultiTarget;
	public bool m_ShakeCamera;
	public int m_AmmoCost;
	public AudioClip m_Sound;
	public int m_CounterType;
	public int m_ExtraAttack;
	
	public enum eCounterType
	{
		NONE,
		COUNTER,
		DESTROY,
	}

	public int SkillType
	{
		get{ return m_SkillType; }
	}
	
	public float DamageIncreaseRate
	{
		get{ return m_DamageIncreaseRate; }
	}
	
	/// <summary>
	/// Returns 0 here, so a PCSkillUnit reports no damage, knockback or freeze through these
	/// properties.
	/// </summary>
	public virtual int Damage
	{
		get{ return 0; }
	}
	
	public virtual float Range
	{
		get{ return m_Range; }
	}
	
	public string HitSfxName
	{
		get{ return m_HitSfxName; }
	}
	
	public string FlyItemName
	{
		get{ return m_FlyItemName; }
	}
	
	public float FlyItemSpeed
	{
		get{ return m_FlyItemSpeed; }
	}
	
	public float FlyItemSize
	{
		get{ return m_FlyItemSize; }
	}
	
	public float FlyItemX
	{
		get{ return m_FlyItemX; }
	}
	
	public float FlyItemY
	{
		get{ return m_FlyItemY; }
	}
	
	public virtual float KnockbackDistance
	{
		get{ return 0; }
	}
	
	public virtual float EffectFreezeTime
	{
		get{ return 0; }
	}

	public bool ShakeCamera
	{
		get{ return m_ShakeCamera; }
	}
	
	public AudioClip Sound
	{
		get{ return m_Sound; }
	}
	
	public int HitNum
	{
		get{ return m_HitNum; }
	}
}

[Serializable]
public class PCSkillUnit : SkillUnitBase
{
	public int m_ID;
	public string m_PoseName;
	
	public string PoseName
	{
		get{ return m_PoseName; }
	}
}

[Serializable]
public class SkillUnit : SkillUnitBase
{
	public int m_Damage;
	public float m_KnockbackDistance;
	public float m_EffectFreezeTime;

	public override int Damage
	{
		get{ return m_Damage; }
	}
	
	public override float KnockbackDistance
	{
		get{ return m_KnockbackDistance; }
	}
	
	public override float EffectFreezeTime
	{
		get{ return m_EffectFreezeTime; }
	}

}

[Serializable]
public class JobUnit
{
	public string m_AnimationName = "pc1";
	public SkillUnitBase[] m_Skill = new SkillUnitBase[3];
	public int m_ChargeButton;
	/// <summary>
	/// Three entries by default, the same length as m_Skill.
	/// </summary>
	public int[] m_Skills = new int[3];
	public int m_SpAttackType;
	public AudioClip m_HurtSound;
	public AudioClip m_SpAttackLaunchSound;
	public AudioClip m_SpAttackHitSound;
	public AudioClip m_DeadSound;
	public AudioClip m_DashSound;
}
