/*
 * Every frame, copies terrain_text into the terrain's basemapDistance and terrain_quality into its
 * heightmapPixelError, so inspector changes take effect immediately.
 */
using UnityEngine;

public class sc_scenecontroller : MonoBehaviour {
	
	public Transform observator;
	
	public Transform playerspawn;
	
	public sc_timecontrol timecontroler;
	public Terrain terrain_obj;
	
	public int terrain_text = 50;
	public int terrain_quality = 2;
	
	public void  Start (){
	
	}
	
	public void  Update (){
		
		terrain_obj.basemapDistance = terrain_text;
		terrain_obj.heightmapPixelError = terrain_quality;
	}
}
