using UnityEngine;


public enum eSellUnitType{
	Diamond,
	Weapon,
	AdFree,
	WeaponHint,
	Loto,
    
};

public enum PriceType
{       
    Diamond,//diamond, enum is 0
    RealMoney // money price, enum is 1
}
