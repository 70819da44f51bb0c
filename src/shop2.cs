/*
 * Each public method hands one fixed purchase to the shop component on the same object, looked up
 * anew on every call. Weapon methods call nakupZbrani with 2000, a string key, a zero-based index
 * and a group number. Ammo methods call nakupNaboju with 50, a key, the index, 3 and a group
 * number. Within a group the index is always the method's trailing number minus one.
 */
using UnityEngine;

public class shop2 : MonoBehaviour
{
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Group 0 uses keys meele1 to meele8 with indexes 0 to 7.
	/// </summary>
	public void meele1()
	{
		GetComponent<shop>().nakupZbrani(2000, "meele1", 0, 0);
	}
	public void meele2()
	{
		GetComponent<shop>().nakupZbrani(2000, "meele2", 1, 0);
	}
	public void meele3()
	{
		GetComponent<shop>().nakupZbrani(2000, "meele3", 2, 0);
	}
	public void meele4()
	{
		GetComponent<shop>().nakupZbrani(2000, "meele4", 3, 0);
	}
	public void meele5()
	{
		GetComponent<shop>().nakupZbrani(2000, "meele5", 4, 0);
	}
	public void meele6()
	{
		GetComponent<shop>().nakupZbrani(2000, "meele6", 5, 0);
	}
	public void meele7()
	{
		GetComponent<shop>().nakupZbrani(2000, "meele7", 6, 0);
	}
	public void meele8()
	{
		GetComponent<shop>().nakupZbrani(2000, "meele8", 7, 0);
	}

	
	/// <summary>
	/// Group 1 methods are named rucni, but their keys are hand1 to hand5, with indexes 0 to 4.
	/// </summary>
	public void rucni1()
	{
		GetComponent<shop>().nakupZbrani(2000,"hand1", 0, 1);
	}
	public void rucni2()
	{
		GetComponent<shop>().nakupZbrani(2000,"hand2", 1, 1);
	}
	public void rucni3()
	{
		GetComponent<shop>().nakupZbrani(2000,"hand3", 2, 1);
	}
	public void rucni4()
	{
		GetComponent<shop>().nakupZbrani(2000,"hand4", 3, 1);
	}
	public void rucni5()
	{
		GetComponent<shop>().nakupZbrani(2000,"hand5", 4, 1);
	}
	//rucni naboje
	public void rucni1Ammo()
	{
		// Ammo for group 1 passes 1 as the last argument and keys hand1Ammo to hand5Ammo. The
		// fourth argument is 3 for every ammo purchase in this class.
		GetComponent<shop>().nakupNaboju(50,"hand1Ammo",0,3,1);
	}
	public void rucni2Ammo()
	{
		GetComponent<shop>().nakupNaboju(50,"hand2Ammo",1,3,1);
	}
	public void rucni3Ammo()
	{
		GetComponent<shop>().nakupNaboju(50,"hand3Ammo",2,3,1);
	}
	public void rucni4Ammo()
	{
		GetComponent<shop>().nakupNaboju(50,"hand4Ammo",3,3,1);
	}
	public void rucni5Ammo()
	{
		GetComponent<shop>().nakupNaboju(50,"hand5Ammo",4,3,1);
	}
	//sam
	public void samopal1()
	{
		// Group 2 covers fourteen weapons, with keys sam1 to sam14.
		GetComponent<shop>().nakupZbrani(2000,"sam1", 0, 2);
	}
	public void samopal2()
	{
		GetComponent<shop>().nakupZbrani(2000,"sam2", 1, 2);
	}
	public void samopal3()
	{
		GetComponent<shop>().nakupZbrani(2000,"sam3", 2, 2);
	}
	public void samopal4()
	{
		GetComponent<shop>().nakupZbrani(2000,"sam4", 3, 2);
	}
	public void samopal5()
	{
		GetComponent<shop>().nakupZbrani(2000,"sam5", 4, 2);
	}
	public void samopal6()
	{
		GetComponent<shop>().nakupZbrani(2000,"sam6", 5, 2);
	}
	public void samopal7()
	{
		GetComponent<shop>().nakupZbrani(2000,"sam7", 6, 2);
	}
	public void samopal8()
	{
		GetComponent<shop>().nakupZbrani(2000,"sam8", 7, 2);
	}
	
	public void samopal9()
	{
		// For example, samopal9 sends key sam9 with index 8. The two-digit methods below follow
		// the same minus-one rule, so samopal14 gives index 13.
		GetComponent<shop>().nakupZbrani(2000,"sam9", 8, 2);
	}
	public void samopal10()
	{
		GetComponent<shop>().nakupZbrani(2000,"sam10", 9, 2);
	}
	public void samopal11()
	{
		GetComponent<shop>().nakupZbrani(2000,"sam11", 10, 2);
	}
	public void samopal12()
	{
		GetComponent<shop>().nakupZbrani(2000,"sam12", 11, 2);
	}
	public void samopal13()
	{
		GetComponent<shop>().nakupZbrani(2000,"sam13", 12, 2);
	}
	public void samopal14()
	{
		GetComponent<shop>().nakupZbrani(2000,"sam14", 13, 2);
	}
	/// <summary>
	/// Ammo for group 2 passes 2 as the last argument and mirrors the weapon keys with an Ammo
	/// suffix.
	/// </summary>
	public void samopal1Ammo()
	{
		GetComponent<shop>().nakupNaboju(50,"sam1Ammo",0,3,2);
	}
	public void samopal2Ammo()
	{
		GetComponent<shop>().nakupNaboju(50,"sam2Ammo",1,3,2);
	}
	public void samopal3Ammo()
	{
		GetComponent<shop>().nakupNaboju(50,"sam3Ammo",2,3,2);
	}
	public void samopal4Ammo()
	{
		GetComponent<shop>().nakupNaboju(50,"sam4Ammo",3,3,2);
	}
	public void samopal5Ammo()
	{
		GetComponent<shop>().nakupNaboju(50,"sam5Ammo",4,3,2);
	}
	public void samopal6Ammo()
	{
		GetComponent<shop>().nakupNaboju(50,"sam6Ammo",5,3,2);
	}
	public void samopal7Ammo()
	{
		GetComponent<shop>().nakupNaboju(50,"sam7Ammo",6,3,2);
	}
	public void samopal8Ammo()
	{
		GetComponent<shop>().nakupNaboju(50,"sam8Ammo",7,3,2);
	}
	public void samopal9Ammo()
	{
		GetComponent<shop>().nakupNaboju(50,"sam9Ammo",8,3,2);
	}
	public void samopal10Ammo()
	{
		GetComponent<shop>().nakupNaboju(50,"sam10Ammo",9,3,2);
	}
	public void samopal11Ammo()
	{
		GetComponent<shop>().nakupNaboju(50,"sam11Ammo",10,3,2);
	}
	public void samopal12Ammo()
	{
		GetComponent<shop>().nakupNaboju(50,"sam12Ammo",11,3,2);
	}
	public void samopal13Ammo()
	{
		GetComponent<shop>().nakupNaboju(50,"sam13Ammo",12,3,2);
	}
	public void samopal14Ammo()
	{
		GetComponent<shop>().nakupNaboju(50,"sam14Ammo",13,3,2);
	}
	//jine
	public void other1()
	{
		// The other weapons pass 4 as their group number, with keys other1 to other6.
		GetComponent<shop>().nakupZbrani(2000,"other1", 0, 4);
	}
	public void other2()
	{
		GetComponent<shop>().nakupZbrani(2000,"other2", 1, 4);
	}
	public void other3()
	{
		GetComponent<shop>().nakupZbrani(2000,"other3", 2, 4);
	}
	public void other4()
	{
		GetComponent<shop>().nakupZbrani(2000,"other4", 3, 4);
	}
	public void other5()
	{
		GetComponent<shop>().nakupZbrani(2000,"other5", 4, 4);
	}
	public void other6()
	{
		GetComponent<shop>().nakupZbrani(2000,"other6", 5, 4);
	}
	public void other1Ammo()
	{
		// Ammo for the other weapons passes 3 as the last argument, while their weapon calls above
		// pass 4.
		GetComponent<shop>().nakupNaboju(50,"other1Ammo",0,3,3);
	}
	public void other2Ammo()
	{
		GetComponent<shop>().nakupNaboju(50,"other2Ammo",1,3,3);
	}
	public void other3Ammo()
	{
		GetComponent<shop>().nakupNaboju(50,"other3Ammo",2,3,3);
	}
	public void other4Ammo()
	{
		GetComponent<shop>().nakupNaboju(50,"other4Ammo",3,3,3);
	}
	public void other5Ammo()
	{
		GetComponent<shop>().nakupNaboju(50,"other5Ammo",4,3,3);
	}
	public void other6Ammo()
	{
		// The last method, other6Ammo, sends index 5. No method here checks or returns a result,
		// so whatever a purchase does is decided inside shop.
		GetComponent<shop>().nakupNaboju(50,"other6Ammo",5,3,3);
	}
}
