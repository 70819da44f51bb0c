// The "demo" scene: the small scripts and UI demos wired as their inspectors would be.
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Play {
	public static partial class Scenes {
		static void BuildDemo () {
			// The inspector also fills private [SerializeField] fields.
			void Field (Component c, string field, object value) {
				c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(c, value);
			}
			Obj("Main Camera").AddComponent<Camera>().tag = "MainCamera";
			Obj("MouseLock").AddComponent<MouseLock>();

			GameObject bar = Obj("StepBar");
			bar.AddComponent<SpaceD_StepBar>();
			bar.AddComponent<StepBarTest>();

			// The weapon bar starts hidden (panel alpha 0), so the tip fades in until a weapon is focused.
			GameObject weapons = Obj("WeaponSwitch");
			weapons.AddComponent<UIPanel>().alpha = 0f;
			SpaceD_WeaponSwitch weaponSwitch = weapons.AddComponent<SpaceD_WeaponSwitch>();
			UILabel tip = Obj("Tip").AddComponent<UILabel>();
			tip.text = "Press the left or right arrow to switch weapons";
			tip.alpha = 0f;
			AddExampleWeapons example = Obj("AddExampleWeapons").AddComponent<AddExampleWeapons>();
			Field(example, "weaponSwitch", weaponSwitch);
			Field(example, "exampleWeapons", new[] { Prefab("Pistol"), Prefab("Rifle"), Prefab("Shotgun") });
			Field(example, "tip", tip);

			Obj("RadarCone").AddComponent<RadarConeTest>();

			GameObject mic = Obj("voice");
			mic.AddComponent<AudioSource>();
			mic.AddComponent<voice>().rate = 16000;

			GameObject torch = Obj("Flashlight");
			torch.AddComponent<AudioSource>();
			Flashlight flashlight = torch.AddComponent<Flashlight>();
			flashlight.flashLight = Obj("Light", torch.transform).AddComponent<Light>();
			flashlight.flashLight.type = LightType.Spot;
			flashlight.OnOffAudio = Clip("flashlight_click");

			Obj("DemoLoadScene").AddComponent<DemoLoadScene>().sceneName = "demo";
			GameObject nature = Obj("nature");
			Obj("Load_nature").AddComponent<Load_nature>().prefab = nature;
			Obj("WaitForDestroy").AddComponent<WaitForDestroy>();

			// A rising dirt effect: killed by its timer (sc_timedkillme) or its rise animation (sc_terraanim) through the buffered RPC.
			GameObject terra = Obj("terra");
			terra.AddComponent<NetworkView>();
			terra.AddComponent<Animation>()["rise2"].wrapMode = WrapMode.Once;
			terra.AddComponent<sc_timedkillme>();
			terra.AddComponent<sc_terraanim>();
			terra.AddComponent<sc_killmebuffered>();

			// The spell list asset (a library; this is its example).
			SpaceD_Spells spells = new SpaceD_Spells { name = "Spells", spells = new[] {
				new SpellInfo { ID = 1, Name = "Fireball", Flags = SpellInfo_Flags.InstantCast | SpellInfo_Flags.RequiresTarget },
				new SpellInfo { ID = 2, Name = "Regeneration", Flags = SpellInfo_Flags.Passive },
				new SpellInfo { ID = 3, Name = "Blink", Flags = SpellInfo_Flags.InstantCast } } };

			DemoShown shown = Obj("Shown").AddComponent<DemoShown>();
			shown.spells = spells;
			shown.light = flashlight.flashLight;
			shown.sounds = new[] { mic.GetComponent<AudioSource>(), torch.GetComponent<AudioSource>() };
		}
	}

	/// <summary>What the engine would render or sound in the demo (the flashlight, the audio, the cursor), and the spell list, drawn as labels for `gui`.</summary>
	class DemoShown : MonoBehaviour {
		public Light light;
		public AudioSource[] sounds;
		public SpaceD_Spells spells;

		void OnGUI () {
			float y = 100;
			GUI.Label(new Rect(5, y += 25, 400, 20), "Light " + light.transform.parent.name + ": " + (light.enabled ? "on" : "off"));
			foreach (AudioSource a in sounds)
				GUI.Label(new Rect(5, y += 25, 400, 20), "AudioSource " + a.name + ": " + (a.isPlaying ? "playing " + a.clip.name : "silent") + ", played " + a.played.Count);
			GUI.Label(new Rect(5, y += 25, 400, 20), "Cursor: " + Cursor.lockState + (Cursor.visible ? ", visible" : ", hidden"));
			for (int i = 0; i < spells.spells.Length; i++) {
				SpellInfo spell = spells.Get(i);
				GUI.Label(new Rect(5, y += 25, 600, 20), "Spell " + spell.ID + " " + spell.Name + ": " + string.Join(", ",
					new[] { SpellInfo_Flags.Passive, SpellInfo_Flags.InstantCast, SpellInfo_Flags.RequiresTarget }.Select(f => f + (spell.Flags.Has(f) ? " yes" : " no"))));
			}
		}
	}
}
