/*
 * ShopItem holds one shop entry's price, type, images, texts and Android and iOS store product
 * names. ShopItemData keeps two catalogues keyed by int that start empty, so iterating either one
 * yields entries in ascending key order.
 */
using System.Collections.Generic;

public class ShopItem
{
	public float m_PriceValue = 10;
	public int m_Amount = 1;
	public int m_Priority;
	public eSellUnitType m_Type;
	public PriceType m_PriceType;
	public int m_ItemID;
	public string m_MainImage;
	public float m_MainImageYShift;
	public string m_UISFX;
	public string m_String1;
	public string m_String2;
	public bool m_Rebuyable;
	public string m_IAPName_Android;
	public string m_IAPName_iOS;
	public bool m_ButtonUseSystemFont = true;
}

public class ShopItemData
{
	public ShopItemData()
	{

		DiamondList = new SortedDictionary<int, ShopItem>();
		WeaponList = new SortedDictionary<int, ShopItem>();
	}
	
	public SortedDictionary<int, ShopItem> DiamondList
	{
		get;
		set;
	}
	
	public SortedDictionary<int, ShopItem> WeaponList
	{
		get;
		set;
	}
}
