/*
 * Each public method records one weapon choice as a zero-based index in PlayerPrefs, under a key
 * shared by its whole group. It then asks the shop component on the same object to refresh that
 * group's checkboxes by passing the group number. Because each group has a single key, a new
 * choice replaces the previous one in that group and leaves the other groups untouched.
 */
using UnityEngine;

public class shop3 : MonoBehaviour
{
	//meele
	public void meeleCheckbox1()
	{
		// The key is set before updateCheckboxes runs, so the new index is already stored when the
		// refresh starts. For example, meeleCheckbox1 stores 0 and refreshes group 0.
		PlayerPrefs.SetInt("meeleSelected",0);
		GetComponent<shop>().updateCheckboxes(0);
	}
	public void meeleCheckbox2()
	{
		PlayerPrefs.SetInt("meeleSelected",1);
		GetComponent<shop>().updateCheckboxes(0);
	}
	public void meeleCheckbox3()
	{
		PlayerPrefs.SetInt("meeleSelected",2);
		GetComponent<shop>().updateCheckboxes(0);
	}
	public void meeleCheckbox4()
	{
		PlayerPrefs.SetInt("meeleSelected",3);
		GetComponent<shop>().updateCheckboxes(0);
	}
	public void meeleCheckbox5()
	{
		PlayerPrefs.SetInt("meeleSelected",4);
		GetComponent<shop>().updateCheckboxes(0);
	}
	public void meeleCheckbox6()
	{
		PlayerPrefs.SetInt("meeleSelected",5);
		GetComponent<shop>().updateCheckboxes(0);
	}
	public void meeleCheckbox7()
	{
		PlayerPrefs.SetInt("meeleSelected",6);
		GetComponent<shop>().updateCheckboxes(0);
	}
	public void meeleCheckbox8()
	{
		PlayerPrefs.SetInt("meeleSelected",7);
		GetComponent<shop>().updateCheckboxes(0);
	}

	//rucni
	public void rucniCheckbox1()
	{
		// Group 1 uses key rucniSelected with indexes 0 to 4.
		PlayerPrefs.SetInt("rucniSelected",0);
		GetComponent<shop>().updateCheckboxes(1);
	}
	public void rucniCheckbox2()
	{
		PlayerPrefs.SetInt("rucniSelected",1);
		GetComponent<shop>().updateCheckboxes(1);
	}
	public void rucniCheckbox3()
	{
		PlayerPrefs.SetInt("rucniSelected",2);
		GetComponent<shop>().updateCheckboxes(1);
	}
	public void rucniCheckbox4()
	{
		PlayerPrefs.SetInt("rucniSelected",3);
		GetComponent<shop>().updateCheckboxes(1);
	}
	public void rucniCheckbox5()
	{
		PlayerPrefs.SetInt("rucniSelected",4);
		GetComponent<shop>().updateCheckboxes(1);
	}
	//samopal
	public void samopalCheckbox1()
	{
		// Group 2 stores under machineSelected, although its methods are named samopal, with
		// indexes 0 to 13.
		PlayerPrefs.SetInt("machineSelected",0);
		GetComponent<shop>().updateCheckboxes(2);
	}
	public void samopalCheckbox2()
	{
		PlayerPrefs.SetInt("machineSelected",1);
		GetComponent<shop>().updateCheckboxes(2);
	}
	public void samopalCheckbox3()
	{
		PlayerPrefs.SetInt("machineSelected",2);
		GetComponent<shop>().updateCheckboxes(2);
	}
	public void samopalCheckbox4()
	{
		PlayerPrefs.SetInt("machineSelected",3);
		GetComponent<shop>().updateCheckboxes(2);
	}
	public void samopalCheckbox5()
	{
		PlayerPrefs.SetInt("machineSelected",4);
		GetComponent<shop>().updateCheckboxes(2);
	}
	public void samopalCheckbox6()
	{
		PlayerPrefs.SetInt("machineSelected",5);
		GetComponent<shop>().updateCheckboxes(2);
	}
	public void samopalCheckbox7()
	{
		PlayerPrefs.SetInt("machineSelected",6);
		GetComponent<shop>().updateCheckboxes(2);
	}
	public void samopalCheckbox8()
	{
		PlayerPrefs.SetInt("machineSelected",7);
		GetComponent<shop>().updateCheckboxes(2);
	}
	
	public void samopalCheckbox9()
	{
		// samopalCheckbox9 stores 8: the index is always the method's number minus one, and this
		// holds for the two-digit methods too.
		PlayerPrefs.SetInt("machineSelected",8);
		GetComponent<shop>().updateCheckboxes(2);
	}
	public void samopalCheckbox10()
	{
		PlayerPrefs.SetInt("machineSelected",9);
		GetComponent<shop>().updateCheckboxes(2);
	}
	public void samopalCheckbox11()
	{
		PlayerPrefs.SetInt("machineSelected",10);
		GetComponent<shop>().updateCheckboxes(2);
	}
	public void samopalCheckbox12()
	{
		PlayerPrefs.SetInt("machineSelected",11);
		GetComponent<shop>().updateCheckboxes(2);
	}
	public void samopalCheckbox13()
	{
		PlayerPrefs.SetInt("machineSelected",12);
		GetComponent<shop>().updateCheckboxes(2);
	}
	public void samopalCheckbox14()
	{
		PlayerPrefs.SetInt("machineSelected",13);
		GetComponent<shop>().updateCheckboxes(2);
	}
	
	//other
	public void otherCheckbox1()
	{
		// Group 3 uses otherSelected with indexes 0 to 5. The group numbers here run 0 to 3,
		// whereas shop2 passes 4 for the same other weapons.
		PlayerPrefs.SetInt("otherSelected",0);
		GetComponent<shop>().updateCheckboxes(3);
	}
	public void otherCheckbox2()
	{
		PlayerPrefs.SetInt("otherSelected",1);
		GetComponent<shop>().updateCheckboxes(3);
	}
	public void otherCheckbox3()
	{
		PlayerPrefs.SetInt("otherSelected",2);
		GetComponent<shop>().updateCheckboxes(3);
	}
	public void otherCheckbox4()
	{
		PlayerPrefs.SetInt("otherSelected",3);
		GetComponent<shop>().updateCheckboxes(3);
	}
	public void otherCheckbox5()
	{
		PlayerPrefs.SetInt("otherSelected",4);
		GetComponent<shop>().updateCheckboxes(3);
	}
	public void otherCheckbox6()
	{
		PlayerPrefs.SetInt("otherSelected",5);
		// SetInt keeps the value in memory until Unity writes PlayerPrefs to disk, on a normal
		// quit or on PlayerPrefs.Save.
		GetComponent<shop>().updateCheckboxes(3);
	}
}
