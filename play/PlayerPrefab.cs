// The player prefab (sc_gamecontrol.playerprefab) with the rig, the inspector data and the prefabs
// that sc_player's four parts read, and the dead body it leaves (sc_deadplayer). The rig's bones
// point as the code turns them: the head pitches about its own z (it faces the player's left), the
// arms about pivo's right, the hand's x is the aim (bullets fly along the gun output's x).
using UnityEngine;

namespace Play {
	public static partial class Scenes {
		/// <summary>sc_gamecontrol.playerprefab: the player with its rig and inspector data.</summary>
		public static GameObject PlayerPrefab () {
			GameObject player = Prefab("player", g => {
				g.tag = "Player";
				g.layer = 9;
				g.AddComponent<NetworkView>();
				g.AddComponent<sc_life>();
				// The script sets the velocity every frame and falls by its own vy; the spawner makes
				// the body non-kinematic, and no engine gravity is added on top.
				Rigidbody body = g.AddComponent<Rigidbody>();
				body.isKinematic = true;
				body.useGravity = false;
				body.freezeRotation = true;
				// The pivot stands 1.16 above the floor (sc_player snaps it there): the capsule reaches down to it.
				CapsuleCollider capsule = g.AddComponent<CapsuleCollider>();
				capsule.radius = 0.35f;
				capsule.height = 1.85f;
				capsule.center = new Vector3(0, -0.235f, 0);
				g.AddComponent<sc_dmgtaker>().owner = g.transform;
				g.AddComponent<AudioSource>();
				g.AddComponent<sc_killmebuffered>();
				g.AddComponent<sc_onlinecontroller>().guiskin = new GUISkin();
				sc_player pl = g.AddComponent<sc_player>();
				// Remote copies keep it off; the spawner turns it on for the own player.
				pl.enabled = false;
				Rig(g.transform, pl);
				Inspector(pl);
			});
			sc_player p = player.GetComponent<sc_player>();
			p.deadbody = DeadBodyPrefab(player.transform).transform;
			return player;
		}

		static void Rig (Transform root, sc_player pl) {
			GameObject alt = Obj("alt_collider", root, new Vector3(0, 0.55f, 0));
			alt.layer = 9;
			alt.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.4f, 0.5f);
			alt.AddComponent<sc_dmgtaker>().owner = root;
			pl.alt_collider = alt;

			pl.legs = Obj("legs", root, new Vector3(0, -0.3f, 0)).transform;
			pl.legs.gameObject.AddComponent<Animation>();
			pl.chest = Obj("chest", root, new Vector3(0, 0.2f, 0)).transform;
			pl.chest.gameObject.AddComponent<Animation>();
			Transform spine = Obj("spine", pl.chest).transform;
			pl.bendingbones = new[] { spine };
			pl.head = Obj("head", spine, new Vector3(0, 0.35f, 0)).transform;
			pl.head.localEulerAngles = new Vector3(0, -90, 0);
			Transform headbob = Obj("headbob", pl.head).transform;
			pl.eye = Obj("eye", headbob).transform;
			pl.eye.localEulerAngles = new Vector3(0, 90, 0);
			pl.headmesh = Obj("headmesh", pl.head).transform;
			pl.headmesh.gameObject.AddComponent<MeshRenderer>();
			pl.invisiblehead = Obj("invisiblehead", pl.head).AddComponent<MeshRenderer>();
			pl.invisiblehead.enabled = false;
			pl.beardpos = Obj("beardpos", pl.head, new Vector3(0.1f, -0.1f, 0)).transform;

			pl.pivo = Obj("pivo", spine, new Vector3(0, 0.2f, 0)).transform;
			Transform armR = Obj("arm_r", spine, new Vector3(0.2f, 0.2f, 0)).transform;
			Transform armL = Obj("arm_l", spine, new Vector3(-0.2f, 0.2f, 0)).transform;
			pl.arms = new[] { armR, armL };
			pl.handpos = Obj("handpos", armR, new Vector3(-0.1f, -0.15f, 0.45f)).transform;
			pl.handpos.localEulerAngles = new Vector3(0, -90, 0);
			pl.backpos = Obj("backpos", pl.handpos, new Vector3(-0.25f, 0, 0)).transform;
			pl.flash = Obj("flash", pl.handpos, new Vector3(0.5f, 0, 0)).transform;
			pl.flash.gameObject.AddComponent<Light>().enabled = false;
			pl.lhandpos = Obj("lhandpos", armL, new Vector3(0.1f, -0.15f, 0.35f)).transform;
			pl.handtohide = new Renderer[] { Obj("hand_r", armR).AddComponent<MeshRenderer>(), Obj("hand_l", armL).AddComponent<MeshRenderer>() };
			pl.outpos = Obj("outpos", root).transform;
			pl.cintopos = Obj("cintopos", root, new Vector3(0.2f, -0.1f, 0.1f)).transform;

			Light own = Obj("luminassao", root, new Vector3(0, 0.6f, 0)).AddComponent<Light>();
			own.enabled = false;
			pl.luminassao = own.transform;
			pl.vasamento = Obj("vasamento", spine).AddComponent<ParticleSystem>();
			pl.vasamento.emissionRate = 0;

			string[] skin = { "skin_head", "skin_hand_r", "skin_hand_l" };
			pl.skinpos = new Transform[skin.Length];
			for (int i = 0; i < skin.Length; i++) {
				pl.skinpos[i] = Obj(skin[i], i == 0 ? pl.head : pl.arms[i - 1]).transform;
				pl.skinpos[i].gameObject.AddComponent<MeshRenderer>();
			}
			pl.camisapos = new[] { Obj("shirt", spine).transform, Obj("sleeve_r", armR).transform, Obj("sleeve_l", armL).transform };
			foreach (Transform t in pl.camisapos) t.gameObject.AddComponent<MeshRenderer>();

			// What the missing animation art did: the clips wrote these bones every frame before
			// LateUpdate, so the look and lean turns land on the same pose each frame.
			RigPose pose = root.gameObject.AddComponent<RigPose>();
			pose.bones = new[] { spine, pl.head, armR, armL };
			pose.pos = new Vector3[pose.bones.Length];
			pose.rot = new Quaternion[pose.bones.Length];
			for (int i = 0; i < pose.bones.Length; i++) {
				pose.pos[i] = pose.bones[i].localPosition;
				pose.rot[i] = pose.bones[i].localRotation;
			}
		}

		static void Inspector (sc_player pl) {
			// skill 0: vault, climb, roll and the wall jump; the others have no code.
			pl.skill = new bool[9];
			pl.skill[0] = true;
			pl.walljumpstr = new[] { "walljumpleft", "walljumpfront", "walljumpright" };
			// Metres a second; the legs' clips play at 0.45 and 0.22 times these.
			pl.walkspeed = 3;
			pl.sprintspeed = 6;
			pl.camxmax = 0.05f;
			pl.camymax = 0.05f;
			string[] sounds = { "breath", "pickup", "drop", "step", "hit_blunt", "hit_cut", "hit_wall", "hit_metal" };
			pl.sounds = new AudioClip[sounds.Length];
			for (int i = 0; i < sounds.Length; i++) pl.sounds[i] = Clip(sounds[i]);
			string[] sources = { "voice", "feet", "hands" };
			pl.soundsources = new AudioSource[sources.Length];
			for (int i = 0; i < sources.Length; i++) pl.soundsources[i] = Obj("sound_" + sources[i], pl.transform).AddComponent<AudioSource>();

			pl.crosshair = Tex("crosshair", 32, 32);
			pl.hitmarker = Tex("hitmarker", 32, 32);
			pl.pointcrosshair = Tex("pointcrosshair", 16, 16);
			// One sign per interacttype: loot, revive, ammo crate, loot bag, ladder.
			pl.interactsign = new Texture[] { Tex("sign_loot", 32, 32), Tex("sign_revive", 32, 32), Tex("sign_ammo", 32, 32), Tex("sign_bag", 32, 32), Tex("sign_ladder", 32, 32) };
			pl.guiskin = new GUISkin();
			pl.guiskin2 = new GUISkin();
			pl.guiskinammoL = new GUISkin();
			pl.guiskinammoR = new GUISkin();
			pl.guiskin_WB = new GUISkin();
			pl.whitebarskin = new GUISkin();
			pl.item = new[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
			pl.quant = new int[10];
			pl.ammo = new int[10];
			pl.std_particle = Particle("std_particle").transform;

			pl.bloodspill = new Texture[] { Tex("blood0", 16, 16), Tex("blood1", 16, 16), Tex("blood2", 16, 16) };
			pl.bloodpos = new Vector2[6];
			pl.bloodtype = new int[6];
			pl.bloodalpha = new float[6];
			pl.whitecube = Tex("whitecube", 4, 4);
			pl.crouch_stand_icons = new Texture[] { Tex("icon_standing", 32, 32), Tex("icon_crouching", 32, 32) };
			pl.detection_icons = new Texture[] { Tex("icon_noise", 24, 16), Tex("icon_seen", 24, 16) };

			pl.skincolors = Materials("skin", 4);
			pl.camisacolors = Materials("shirt", 6);
			pl.haircolors = Materials("hair", 4);
			pl.beardprefabs = new Transform[4];
			for (int i = 0; i < pl.beardprefabs.Length; i++) {
				pl.beardprefabs[i] = Prefab("beard" + i, b => {
					b.AddComponent<sc_reference>().refer = Obj("hair", b.transform);
					b.GetComponent<sc_reference>().refer.AddComponent<MeshRenderer>();
				}).transform;
			}

			// The punches: a left and a right jab, then the two crosses that stun (pushme 1).
			// boxe_end is in tenths of a second, boxe_hittime a share of it.
			pl.boxe_move = new[] { "jab_left", "jab_right", "cruzado_right", "cruzado_left" };
			pl.boxe_atk = new[] { 10f, 10f, 18f, 18f };
			pl.boxe_end = new[] { 4f, 4f, 6f, 6f };
			pl.boxe_hittime = new[] { 0.5f, 0.5f, 0.6f, 0.6f };
			pl.boxe_efect = new[] { 0, 0, 1, 1 };
		}

		static Material[] Materials (string name, int n) {
			var m = new Material[n];
			for (int i = 0; i < n; i++) m[i] = new Material { name = name + i };
			return m;
		}

		/// <summary>A hit particle: shown a moment on every peer, then removed by its owner.</summary>
		static GameObject Particle (string name) {
			return Prefab(name, g => {
				g.AddComponent<NetworkView>();
				g.AddComponent<ParticleSystem>();
				g.AddComponent<sc_timedkillme>().lifetime = 1;
				g.AddComponent<sc_killmebuffered>();
			});
		}

		/// <summary>sc_player.deadbody: the body that counts down and can be revived (it keeps the player
		/// prefab to revive into), with its parts on layer 20 for the rescuer's look.</summary>
		static GameObject DeadBodyPrefab (Transform player) {
			return Prefab("deadbody", g => {
				g.AddComponent<NetworkView>();
				// A body lies where it fell: the stand-in has no contact to rest it on the ground.
				g.AddComponent<Rigidbody>().isKinematic = true;
				g.AddComponent<sc_killmebuffered>();
				sc_deadplayer d = g.AddComponent<sc_deadplayer>();
				g.AddComponent<sc_onlinedeadplayer>().guiskin = new GUISkin();
				d.guiskin = new GUISkin();
				d.playerprefab = player;
				d.playerfab = player;
				d.invent = new int[10];
				d.quant = new int[10];
				d.ammo = new int[10];
				GameObject part = Obj("bodypart", g.transform, new Vector3(0, -0.95f, 0));
				part.layer = 20;
				part.AddComponent<BoxCollider>().size = new Vector3(0.8f, 0.3f, 1.9f);
				part.AddComponent<sc_deadbodyparts>().owner = g.transform;
				d.head = Obj("head", g.transform, new Vector3(0, -0.8f, 0.8f)).transform;
				d.headmesh = Obj("headmesh", d.head).transform;
				d.headmesh.gameObject.AddComponent<MeshRenderer>();
				d.beardpos = Obj("beardpos", d.head).transform;
				d.skinpos = new[] { Obj("skin_head", d.head).transform };
				d.camisapos = new[] { Obj("shirt", part.transform).transform };
				foreach (Transform t in new[] { d.skinpos[0], d.camisapos[0] }) t.gameObject.AddComponent<MeshRenderer>();
				d.beardprefabs = new Transform[0];
			});
		}
	}

	/// <summary>Puts the player's turned bones back to their built pose before LateUpdate, as the
	/// animation clips (missing art) would: sc_player adds the look pitch and the lean on top.</summary>
	public class RigPose : MonoBehaviour {
		public Transform[] bones;
		public Vector3[] pos;
		public Quaternion[] rot;

		public void Update () {
			for (int i = 0; i < bones.Length; i++) {
				bones[i].localPosition = pos[i];
				bones[i].localRotation = rot[i];
			}
		}
	}
}
