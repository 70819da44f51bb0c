/*
 * Caps the number of bodies tagged "bode" by destroying a random other body when a new ragdoll
 * starts, then applies the chosen skin and shirt materials to their renderers. Update advances
 * conter at 100 per second. Past 500 (5 seconds) blood emission stops and the cap is reapplied
 * every frame unless moredelete is set; past lifetime (default 1000, 10 seconds) the ragdoll
 * destroys itself.
 */
using UnityEngine;

public class sc_ragdoll : MonoBehaviour {
	
	
	public Transform[] peles;
	public Transform[] camisas;
	
	public int skin;
	public int camisanum;
	
	public Material[] skincolor;
	public Material[] camisacolor;
	
	public float conter;
	
	public int bodycount=10;
	
	public Transform[] parts;
	public int lifetime = 1000;
	
	public GameObject[] bodes;
	
	public Transform[] headmesh;
	public Transform headpos;
	public ParticleSystem bloodfont;
	
	public bool moredelete = false;
	
	public void  Start (){
		
		conter = 0;
		
		bodes = GameObject.FindGameObjectsWithTag("bode");
		
		if(bodes.Length > bodycount)
		{
			int ad= Random.Range (0, bodes.Length);
			
			// If the random pick is this ragdoll, the next index is taken instead, wrapping to 0,
			// so the new body is not the one removed.
			if(bodes[ad] == gameObject)
			{
				ad++;
				if(ad > (bodes.Length-1))
				{
					ad = 0;
				}
			}
			
			Destroy(bodes[ad]);
			// Untagged now, so bodies counted later in this frame no longer count it.
			bodes[ad].tag = "Untagged";
		}
		
		
		int i;
		
		for(i=0; i<peles.Length; i++)
		{
			peles[i].GetComponent<Renderer>().material = skincolor[skin];
		}
		
		
		for(i=0; i<camisas.Length; i++)
		{
			camisas[i].GetComponent<Renderer>().material = camisacolor[camisanum];
		}
	}
	
	
	public void  Update (){
		
		conter += 100*Time.deltaTime;
		
		if(conter > 500)
		{
			bloodfont.emissionRate = 0;
			if(moredelete == false)
			{
				bodes = GameObject.FindGameObjectsWithTag("bode");
				
				if(bodes.Length > bodycount)
				{
					int ad= Random.Range (0, bodes.Length);
					
					if(bodes[ad] == gameObject)
					{
						ad++;
						if(ad > (bodes.Length-1))
						{
							ad = 0;
						}
					}
					
					Destroy(bodes[ad]);
					bodes[ad].tag = "Untagged";
				}
			}
		}
		
		
		if(conter > lifetime)
		{
			Destroy(gameObject);
		}
	}
	
}
