using UnityEngine;

/// <summary>
/// One entry of sc_gamecontrol.itemlist. tipo: 0 gun, 1 hand item, 2 melee, 3 consumable,
/// 4 throwable, 5 fortification.
/// </summary>
[System.Serializable]
public class sc_item {
	public string nome;
	public Transform prefab;
	public int tipo;
	public Texture sprite;
	public int price;
	public int sellprice;
}
