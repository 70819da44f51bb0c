using UnityEngine;

/// <summary>
/// Melee weapon settings; atkanim, atkspeed, endtime and hittime are read per attack with the same
/// index.
/// </summary>
public class sc_meelegun : MonoBehaviour {

	public int dmg;
	public int dmgrnd=10;
	public float range=2;
	public string holdanim;
	public string[]atkanim;
	//com base na animação
	public float[]atkspeed;
	//tempo do anim ate o final (speed é a mesma speed do player)
	public int[]endtime;
	//tempo da animação em frames que o dano ira acontecer
	public float[]hittime;


	//qualidade da arma
	public bool blunt;
	public int blunt_efect=0;
	
}
