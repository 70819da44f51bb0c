/*
 * Flies a rigidbody aircraft with simple aerodynamics applied as per-frame impulses. Update
 * measures velocity in the plane's local axes and turns vertical and sideways drift into
 * corrective forces at the wing and rudder points. It scales a gravity-cancelling lift by how fast
 * and how straight the plane moves. When controlled, it also adds thrust, flap forces and missile
 * launches from player input. OnGUI can show the speed and the computed coefficients as
 * display-only sliders.
 */
using UnityEngine;

public class sc_plane : MonoBehaviour {

	//ailerons
	public Transform wingpos;
	//lemes
	public Transform lemepos;
	//flaps
	public Transform[]flap;
	/// <summary>
	/// Parallel to flap and flapcontrol: each flap pushes along its own up axis at its position,
	/// scaled by its strength, the speed factors and the input axis named at the same index.
	/// </summary>
	public float[]flapstr;
	public string[]flapcontrol;

	//controls
	public float needspeedcoef;//velocidade relativa no eixo z
	public float antigravcoef;
	public float antigrav=1;//coeficiente correcao de antigravidade
	public float needforspeed=50;
	public float collisionforce;

	public Vector3 startimpulse=Vector3.zero;
	public Vector3 startimpulseglobal=Vector3.zero;

	public bool controlled=false;
	public float jetstr=1f;
	public float lift=1;//10para 350
	public float leme=1;

	public float mintolift=0.1f;
	public float mintoleme=0.1f;

	public bool showgui=false;

	//armas
	public Transform[]missile;
	public GameObject[]missilefab;
	public int alternate_m=0;
	public string missilecontrol;
	public float mdano;
	public float mexp_range;
	public float mpush;
	public float mspeed;


	public bool separador___________________=true;

	public float speedcoef=1;
	public float liftspeed=1;
	public float lemespeed=1;



	void OnCollisionEnter (Collision collision)
	{
		// Relative speeds of 0.3 or less are ignored; stronger hits add their speed to
		// collisionforce.
		if(collision.relativeVelocity.magnitude>0.3f)
			collisionforce+=collision.relativeVelocity.magnitude;
	}


	void Start()
	{
		// startimpulse is in the plane's local axes and is rotated to world space, while
		// startimpulseglobal is applied as is.
		GetComponent<Rigidbody>().AddForce(transform.TransformDirection(startimpulse),ForceMode.Impulse);
		GetComponent<Rigidbody>().AddForce(startimpulseglobal,ForceMode.Impulse);
	}


	void Update () {

		Vector3 localVel=Vector3.zero;
		float tmpcoef=0;

		//flying
		if(controlled)
			GetComponent<Rigidbody>().AddForce(transform.forward*jetstr*Input.GetAxis("Jump")*Time.deltaTime,ForceMode.Impulse);

		//formula da velocidade relativa e do antigrav
		antigravcoef=transform.up.y;
		// The result is 1 when level and 0 when rolled or pitched 90 degrees, so the anti-gravity
		// lift fades as the wings tilt.
		antigravcoef=Mathf.Abs(antigravcoef);

		// Transforming the point one velocity ahead into local space gives the velocity along the
		// plane's own axes, so y is vertical drift and x is sideways drift relative to the nose.
		localVel=transform.InverseTransformPoint(transform.position+GetComponent<Rigidbody>().velocity);
		// Negated so the wing pushes against vertical drift and the rudder against sideslip.
		liftspeed=-localVel.y*lift;
		lemespeed=-localVel.x*leme;

		localVel.Normalize();
		// After normalising, the absolute z is 1 when moving straight along the nose and 0 when
		// moving fully sideways or vertically.
		speedcoef=Mathf.Abs(localVel.z);
		// Speed as a fraction of needforspeed, clamped to 0 to 1; at 25 with the default 50 it is
		// 0.5, so flaps and anti-gravity work at half strength.
		needspeedcoef=GetComponent<Rigidbody>().velocity.magnitude/needforspeed;
		//velocidade limite para voar
		if(needspeedcoef<0)
			needspeedcoef=0;
		if(needspeedcoef>1)
			needspeedcoef=1;

		// Factor for the anti-gravity impulse below. With the wing level and every coefficient at
		// 1, that impulse is mass times g times the frame time, offsetting gravity for that frame;
		// at half speed it offsets half.
		tmpcoef=speedcoef*needspeedcoef;

		//flaps
		for(int cont=0;cont<flap.Length;cont++)
			if(controlled)
				GetComponent<Rigidbody>().AddForceAtPosition(flap[cont].up*speedcoef*needspeedcoef*flapstr[cont]*Time.deltaTime*Input.GetAxis(flapcontrol[cont]),flap[cont].position,ForceMode.Impulse);



		//controles
		if(liftspeed>mintolift||liftspeed<-mintolift)
			GetComponent<Rigidbody>().AddForceAtPosition(wingpos.up*liftspeed*Time.deltaTime,wingpos.position,ForceMode.Impulse);
		// As with the lift check above, drift that gives less than mintoleme in either direction
		// applies no rudder force, leaving a dead zone around zero.
		if(lemespeed>mintoleme||lemespeed<-mintoleme)
			GetComponent<Rigidbody>().AddForceAtPosition(lemepos.right*lemespeed*Time.deltaTime,lemepos.position,ForceMode.Impulse);

		//anti grav
		GetComponent<Rigidbody>().AddForce(wingpos.TransformDirection(-Physics.gravity)*GetComponent<Rigidbody>().mass*antigravcoef*antigrav*Time.deltaTime*tmpcoef,ForceMode.Impulse);


		//rocket toon
		if(Input.GetButtonDown(missilecontrol)&&controlled==true)
		{
			GameObject m=null;
			// Fires from the current mount, whose prefab and mount share the index alternate_m;
			// the index then steps on and wraps to 0 after the last mount, so shots alternate
			// between mounts.
			m=(GameObject)Object.Instantiate (missilefab[alternate_m],missile[alternate_m].transform.position,missile[alternate_m].transform.rotation);
			m.GetComponent<SC_MISSILE>().canmove=true;
			m.GetComponent<SC_MISSILE>().dano=mdano;
			m.GetComponent<SC_MISSILE>().exp_range=mexp_range;
			m.GetComponent<SC_MISSILE>().push=mpush;
			m.GetComponent<SC_MISSILE>().speed=mspeed;
			
			//usado apenas en rede
			m.GetComponent<SC_MISSILE>().ignore_net=true;			

			alternate_m++;
			if(alternate_m>missile.Length-1)
				alternate_m=0;
		}		

	}

	void OnGUI()
	{
		if(showgui)
		{
			GUI.color=Color.red;
			GUI.Label(new Rect(10,Screen.height-60,500,20)," speed = " +GetComponent<Rigidbody>().velocity.magnitude);
			// Multiplying by 3.6 converts metres per second to kilometres per hour, applied on top
			// of the 0.75 factor.
			GUI.Label(new Rect(10,Screen.height-40,500,20)," Km/h = " +GetComponent<Rigidbody>().velocity.magnitude*0.75f*3.6f);
			GUI.Label(new Rect(10,Screen.height-20,200,20),"speed de pouso= "+ GetComponent<Rigidbody>().velocity.y);
			GUI.Label(new Rect(110,130,40,40),"0");
	
			GUI.color=Color.red;
			GUI.Label(new Rect(10,10,40,40),"dir");
			GUI.Label(new Rect(30,10,40,40),"vel");
			GUI.Label(new Rect(50,10,40,40),"ali");
			GUI.Label(new Rect(65,10,40,40),"sus");
			GUI.Label(new Rect(90,10,40,40),"atr");
			
			
			
			// The slider return values are discarded, so these only display the coefficients, with
			// 1 at the top and 0 at the bottom; the lift slider below spans 3 to -3.
			GUI.VerticalSlider(new Rect(10,40,20,100),speedcoef,1,0);
			GUI.VerticalSlider(new Rect(30,40,20,100),needspeedcoef,1,0);
			GUI.VerticalSlider(new Rect(50,40,20,100),antigravcoef,1,0);
			GUI.VerticalSlider(new Rect(70,40,20,100),speedcoef*needspeedcoef,1,0);
			
			GUI.VerticalSlider(new Rect(90,40,20,200),liftspeed,3,-3);
		}
	}
}
