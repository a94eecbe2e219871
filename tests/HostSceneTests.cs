/*
 * Each test builds a small scene with Host.Build, advances time with Host.Step or Host.Run, and
 * then asserts on component fields, the loaded scene name, Host.log, Host.Prefs or files under the
 * per-test data folder. Scenes that a test loads by name are declared first with Host.Scene and a
 * builder. The helpers at the top create named objects, add components, make nested object paths
 * (Chain) and write zip bundles that are served by file URL (Zip). Some game state is static, such
 * as FixWeapons.hitted, CalcSpeed.activateTrail and UFE.config, so tests assign it before they
 * build.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>What only the host starts (splash and loading screens, asset bundles, fighters' props, scene setup), each run by a small host scene.</summary>
public class HostSceneTests : HostTest
{
	static Vector3 V(float x, float y, float z) { return new Vector3(x, y, z); }
	/// <summary>
	/// The tag defaults to Unity's built-in "Untagged", so only objects that need a tag, such as
	/// MainCamera or Train, pass one.
	/// </summary>
	static GameObject Go(string name, string tag = "Untagged") { return new GameObject(name) { tag = tag }; }
	static T Add<T>(string name, string tag = "Untagged") where T : Component { return Go(name, tag).AddComponent<T>(); }
	/// <summary>
	/// Puts the new component on the same object as an existing one, so parts such as a loader's
	/// slider and text share its GameObject.
	/// </summary>
	static T Add<T>(Component on) where T : Component { return on.gameObject.AddComponent<T>(); }

	static GameObject Chain(GameObject g, string path)
	{
		// The first segment makes a root with Go when g is null, and each later segment goes
		// through Scenes.Child with the current object, which then becomes the parent. For
		// example, Chain(null, "A/B") makes A and then calls Scenes.Child(A, "B").
		foreach (string n in path.Split('/')) g = g == null ? Go(n) : Scenes.Child(g, n);
		return g;
	}

	string Zip(params (string, byte[])[] entries)
	{
		// The path is fixed and File.Create overwrites an existing file, so a second call replaces
		// the first bundle at the same URL. The bundle test relies on this.
		string path = Path.Combine(data, "bundle.zip");
		using (ZipArchive zip = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
			foreach (var e in entries) using (Stream s = zip.CreateEntry(e.Item1).Open()) s.Write(e.Item2);
		return "file://" + path;
	}

	[Fact]
	public void SplashFadesThenLoadingShowsProgressAndLoadsTrainingRoom()
	{
		Host.Scene("TrainingRoom", () => Go("Room"));
		LoadTrainingRoom l = null;
		Host.Scene("Loading", () =>
		{
			l = Add<LoadTrainingRoom>("Loading");
			l.progress = Add<Slider>(l);
			l.t = Add<Text>(l);
		});
		Image logo = null;
		// The alpha goes from `from` at gradient time 0 to `to` at time 1.
		Func<float, float, Gradient> fade = (from, to) => new Gradient { alphaKeys = new[] { new GradientAlphaKey(from, 0), new GradientAlphaKey(to, 1) } };
		Host.Build(() =>
		{
			SplashController s = Add<SplashController>("Splash");
			s.fadeImage = Add<Image>(s);
			s.fadeLogo = logo = Add<Image>("Logo");
			s.colorIn = fade(1, 0);
			s.colorOut = fade(0, 1);
			// The chained assignment sets all four durations to 1 s.
			s.fadeIn = s.waitVideoTime = s.fadeOut = s.time = 1;
			s.scene = "Loading";
		});
		// Halfway through the 1 s fade, the logo's alpha should be about 0.5.
		Host.Run(0.5f);
		Assert.InRange(logo.color.a, 0.4f, 0.6f);
		Host.Run(1);
		Assert.Equal(0, logo.color.a);
		// At 3.2 s the logo is opaque again, and the Loading scene has not been built yet.
		Host.Run(1.7f);
		Assert.Equal((1f, null), (logo.color.a, l));
		while (l == null) Host.Step();
		Host.Step();
		Host.Step();
		// Two steps later, a progress of 0.3 is shown as the text "30.00".
		Assert.Equal((0.3f, "30.00"), (l.progress.value, l.t.text));
		Host.Run(0.1f);
		Assert.Equal("TrainingRoom", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingMessagesCycleAndObjectsShowAfterTheDelay()
	{
		Text t = null;
		GameObject panel = Go("Panel");
		panel.SetActive(false);
		Host.Build(() =>
		{
			LoadingTextAnim a = Add<LoadingTextAnim>(t = Add<Text>("Msg"));
			a.messages = new List<string> { "A", "B" };
			a.delay = 1;
			ActivatewithDelay d = Add<ActivatewithDelay>("Delay");
			d.delay = 1.5f;
			d.toActivate = new List<GameObject> { panel };
		});
		string seen = "";
		// Seven steps of 0.5 s reach 3.5 s, and the test reads the message after each step. The
		// panel with a 1.5 s delay is still off at i = 2 (1.5 s) and is expected on from i = 3
		// (2.0 s).
		for (int i = 0; i < 7; i++)
		{
			Host.Step(0.5f);
			seen += t.text;
			Assert.Equal(i >= 3, panel.activeSelf);
		}
		Assert.Equal("AABBBBA", seen);
	}

	[Fact]
	public void BundleOncePerVersionGivesHero32PortraitAndPrefab()
	{
		// The array needs 33 slots so that index 32 exists for the bundle's hero.
		UFE.config = new GlobalInfo { characters = new CharacterInfo[33] };
		CharacterInfo info = UFE.config.characters[32] = new CharacterInfo { characterName = "Nuevo" };
		Host.Asset("EfectoCarta", Host.Prefab("EfectoCarta"));
		Character hero = null;
		Image big = null, grid = null;
		Host.Build(() =>
		{
			AudioSource cm = Add<AudioSource>("CharacterManager");
			hero = Scenes.Child(cm.gameObject, "Nuevo").AddComponent<Character>();
			Add<CharacterManager>(cm).personajes = new List<Character> { hero };
			Add<TutorialManager>("Tutorial").Fases = new List<GameObject>();
			GameObject credits = Chain(null, "CanvasGroup/Canvas/CreditsScreen(Clone)");
			GameObject card = Chain(credits, "PanelDetalleCarta/ImagenGrande");
			card.AddComponent<Card>();
			credits.AddComponent<VistaDetallada>().ParticleParent = card.transform;
			big = Chain(card, "Card3/Mascara/Ilustracion").AddComponent<Image>();
			grid = Chain(credits, "ScrollView/Grid/Image 32/Card3/Mascara/Ilustracion").AddComponent<Image>();
		});
		// The PNG's width records which bundle was served: zip(2) makes a 2-pixel portrait and
		// zip(3) makes a 3-pixel one.
		Func<int, string> zip = w => Zip(("Nuevo.png", new Texture2D(w, 1).EncodeToPNG()), ("NuevoPrefab.prefab", new byte[1]));
		string url = zip(2);
		// Builds a fresh loader for the given version, runs 0.1 s, and returns the width of the
		// portrait that reached CharacterInfo.
		Func<int, int> load = version =>
		{
			Host.Build(() =>
			{
				AssetBundleLoader b = Add<AssetBundleLoader>("Loader");
				b.BundleURL = url;
				b.version = version;
				b.image = b.prefab = true;
				b.AssetName = new[] { "NuevoPrefab", "Nuevo" };
			});
			Host.Run(0.1f);
			return info.profilePictureBig.width;
		};
		Assert.Equal(2, load(1));
		Assert.Equal((hero.Portraits, hero.Portraits, info.profilePictureBig), (big.sprite, grid.sprite, hero.Portraits.texture));
		// Loading the bundle is also expected to set the hero to level 3 and the souls to 38.
		Assert.Equal(("NuevoPrefab", 3, 38), (hero.Prefab.name, hero.level, DragonSouls.instance.dragonSouls));
		Assert.NotNull(GameObject.Find("ImagenGrande/EfectoCarta(Clone)"));
		// The URL now serves the 3-pixel bundle. Version 1 still gives 2, so it comes from the
		// earlier load, and only version 2 brings the width 3.
		zip(3);
		Assert.Equal(2, load(1));
		Assert.Equal(3, load(2));
	}

	[Fact]
	public void OtherLoadersInstantiateOrLoadTheNamedAsset()
	{
		byte[] one = new byte[1];
		string url = Zip(("Axe.prefab", one), ("Shield.prefab", one), ("flashnatobundle.prefab", one));
		Host.Build(() =>
		{
			// Two loaders share the URL. The one with the empty name is expected to produce
			// Axe(Clone), and the other produces Shield(Clone).
			foreach (string name in new[] { "Shield", "" })
			{
				CachingLoadExample c = Add<CachingLoadExample>("Loader");
				c.BundleURL = url;
				c.AssetName = name;
			}
			GetAssetBundle g = Add<GetAssetBundle>("Get");
			g.BundleURL = url;
			g.version = 7;
		});
		Host.Run(0.1f);
		Assert.NotNull(GameObject.Find("Shield(Clone)"));
		Assert.NotNull(GameObject.Find("Axe(Clone)"));
		// GetAssetBundle with version 7 should leave exactly one file ending in "_7" under
		// data/WWWCache.
		Assert.Single(Directory.GetFiles(Path.Combine(data, "WWWCache"), "*_7"));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void PropsFaceTheirFirstMoveAndRotatorsHoldRotation()
	{
		Type mesh = typeof(MeshRenderer), skin = typeof(SkinnedMeshRenderer);
		// Each tuple holds the fix component, the renderer type (or null), the angles expected
		// when the prop is left of its target, and the angles expected otherwise.
		var props = new (Type, Type, Vector3, Vector3)[]
		{
			(typeof(FixRotateAxe), mesh, V(0, 270, 90), V(0, 90, 270)),
			(typeof(FixRotateCar), mesh, V(270, 0, 0), V(270, 180, 0)),
			(typeof(FixRotateCharacter), skin, V(270, 0, 0), V(270, 180, 0)),
			(typeof(FixRotateCohete), mesh, V(0, 270, 0), V(0, 90, 0)),
			(typeof(FixRotateFlag), mesh, V(270, 90, 0), V(270, 270, 0)),
			(typeof(FixPeluche), skin, V(0, 270, 0), V(0, 90, 0)),
			(typeof(Fixescudo), null, V(24, 180, 180), V(24, 180, 180)),
			(typeof(fixCartas), null, V(306, 189, 263), V(306, 177, 96)),
		};
		var built = new List<(Transform, Renderer, Vector3)>();
		Transform[] r = new Transform[5];
		Host.Build(() =>
		{
			foreach (var p in props)
			{
				for (int left = 0; left < 2; left++)
				{
					GameObject g = Go("Prop");
					Renderer shown = p.Item2 == null ? null : (Renderer)g.AddComponent(p.Item2);
					// FixPeluche gets its renderer assigned and switched off here, and later it
					// should be enabled again.
					if (g.AddComponent(p.Item1) is FixPeluche f) (f._renderer = (SkinnedMeshRenderer)shown).enabled = false;
					// Each prop is built twice. The copy with left == 1 expects Item3, and the
					// other expects Item4.
					built.Add((g.transform, shown, left == 1 ? p.Item3 : p.Item4));
				}
			}
			r[0] = Add<fixRotateRayo>("Rayo").transform;
			r[1] = Add<FixArrowRotation>("Up").transform;
			r[2] = Add<FixArrowRotation>("Down").transform;
			r[2].GetComponent<FixArrowRotation>().arrowDown = true;
			r[3] = Add<FlipAnim>("Flip").transform;
			r[4] = Add<MK_RotateObject>("Spin").transform;
			r[4].GetComponent<MK_RotateObject>().speed = 10;
		});
		// After one step every renderer should be hidden. The check uses Unity's bool conversion,
		// so a null renderer passes.
		Host.Step();
		for (int i = 0; i < built.Count; i++)
		{
			Assert.False(built[i].Item2 && built[i].Item2.enabled);
			// Even indices go to x = 1 and odd ones to x = -1. The left == 1 copies have odd
			// indices, so they sit at x = -1 and expect Item3.
			built[i].Item1.position = V(1 - i % 2 * 2, 0, 0);
		}
		Host.Step();
		Host.Step();
		foreach (var b in built)
		{
			Assert.True(!b.Item2 || b.Item2.enabled);
			Assert.Equal(b.Item3, b.Item1.eulerAngles);
		}
		// These are the expected rotator results after the three steps run here: Rayo at x 90, the
		// up arrow at x 355 and the down arrow at x 5, the flipped scale, and the spinner with
		// speed 10 at y 30.
		Assert.Equal((V(90, 0, 0), V(355, 90, 0), V(5, 90, 0), V(-1, 1, 1), V(0, 30, 0)),
			(r[0].eulerAngles, r[1].localEulerAngles, r[2].localEulerAngles, r[3].localScale, r[4].eulerAngles));
	}

	[Fact]
	public void WeaponFollowsTheHandThenVanishesAfterItsTimeOrAHit()
	{
		// hitted is static and would carry over from a previous test.
		FixWeapons.hitted = false;
		FixWeapons a = null, b = null;
		Func<float, Transform> at = x => { Transform t = Go("At").transform; t.position = V(x, 0, 0); return t; };
		Func<FixWeapons> weapon = () =>
		{
			FixWeapons w = Add<FixWeapons>("Fighter");
			w.targetRight = at(1);
			w.targetLeft = at(2);
			w.obj = Go("Weapon");
			w.obj.AddComponent<Animator>();
			w.SimpleTrail = Add<Xft.XWeaponTrail>(w);
			return w;
		};
		Host.Build(() =>
		{
			a = weapon();
			a.timeToVanish = 1;
			a.endPosTrans = at(9);
			b = weapon();
			b.finishPos = V(8, 0, 0);
		});
		Host.Step();
		a.Init(null);
		Host.Step();
		// One step after Init, the weapon sits at targetRight (x 1) and the "silly_dancing" state
		// plays.
		Assert.Equal((1f, "silly_dancing"), (a.obj.transform.position.x, a.anim.lastState));
		// Facing yaw 270 should move the weapon to targetLeft (x 2) with the trail on.
		a.transform.eulerAngles = V(0, 270, 0);
		Host.Run(0.3f);
		Assert.Equal((2f, true), (a.obj.transform.position.x, a.SimpleTrail.active));
		Host.Run(1);
		// After timeToVanish (1 s), the weapon is at endPosTrans (x 9) and its trail is off.
		Assert.Equal((9f, false), (a.obj.transform.position.x, a.SimpleTrail.active));
		b.Init(null);
		Host.Step();
		Assert.Equal(1, b.obj.transform.position.x);
		// b has no time limit. A hit ends it early, at finishPos (x 8).
		UFE.Hit(null, null, null);
		Host.Run(0.3f);
		Assert.Equal((8f, false), (b.obj.transform.position.x, b.SimpleTrail.active));

		// Each attack's copy of the weapon takes the place of the last one.
		GameObject axe = Host.Prefab("Axe");
		b.Init(axe);
		GameObject first = b.obj;
		b.Init(axe);
		Host.Step();
		// The first copy must be destroyed by the next step, while b.obj still exists.
		Assert.True(first == null && b.obj);
	}

	[Fact]
	public void TrailsAndSparksSwitchAndWaterCyclesItsCells()
	{
		// The static trail flag would otherwise carry over from another test.
		CalcSpeed.activateTrail = false;
		Xft.XWeaponTrail trail = null;
		SparkAnim sparks = null;
		Material water = null;
		Host.Build(() =>
		{
			trail = Add<Xft.XWeaponTrail>("Sword");
			Add<CalcSpeed>(trail).xWeapon = trail;
			Add<DummyActivator>("Dummy");
			sparks = Add<SparkAnim>("Sparks");
			for (int i = 0; i < 3; i++) sparks.spark[i] = Add<ParticleSystem>("Spark");
			MeshRenderer w = Add<MeshRenderer>("Water");
			water = w.sharedMaterial;
			Add<WaterBehavior>(w).framesPerSecond = 4;
		});
		string cells = "";
		for (int i = 0; i < 5; i++)
		{
			// framesPerSecond is 4, so each 0.25 s step should advance one cell. A scale of (0.5,
			// 0.5) means a 2×2 sheet, and the offsets are expected to cycle (0.5,0), (0,0.5),
			// (0.5,0.5), (0,0) and back.
			Host.Step(0.25f);
			cells += water.GetTextureOffset("_MainTex");
			if (i == 0) Assert.True(trail.active);
		}
		Assert.Equal("(0.5, 0)(0, 0.5)(0.5, 0.5)(0, 0)(0.5, 0)(0.5, 0.5)", cells + water.GetTextureScale("_MainTex"));
		// The trail is on after the first step and off by the end, with the static flag cleared.
		Assert.False(trail.active || CalcSpeed.activateTrail);
		sparks.DisableSpark();
		Assert.DoesNotContain(sparks.spark, p => p.enableEmission);
		sparks.EnableSpark();
		Assert.All(sparks.spark, p => Assert.True(p.enableEmission));
	}

	[Fact]
	public void LightCamerasCanvasesAndBowAreSetUp()
	{
		Light light = null;
		Camera main = null, other = null;
		Canvas overlay = null, world = null;
		List<GameObject> bows = new List<GameObject>();
		Action bow = () =>
		{
			DisableBow d = Add<DisableBow>("Bow");
			bows.Add(d.bowToDisable = Go("Front"));
			bows.Add(d.backBow = Go("Back"));
		};
		Func<bool, Canvas> canvas = o =>
		{
			Canvas c = Add<Canvas>("Canvas");
			c.renderMode = RenderMode.WorldSpace;
			// overlay true is expected to turn the canvas into ScreenSpaceOverlay. false keeps it
			// WorldSpace and sets the main camera as worldCamera.
			Scenes.Child(c.gameObject, "Set").AddComponent<SetCanvasNotOverlay>().overlay = o;
			return c;
		};
		Host.Build(() =>
		{
			light = Add<Light>("Sun");
			light.transform.eulerAngles = V(10, 0, 0);
			Add<FixPCShadows>(light);
			Add<CamaraFarPlane>(main = Add<Camera>("Main", "MainCamera"));
			Add<AuxCode>(other = Add<Camera>("Other"));
			main.farClipPlane = other.farClipPlane = 300;
			overlay = canvas(true);
			world = canvas(false);
			bow();
		});
		Host.Step();
		// The second bow is built in a scene that contains a "Game" object. It should show its
		// back bow and hide its front one, while the first bow does the reverse.
		Host.Build(() => { Go("Game"); bow(); });
		Host.Step();
		Assert.Equal((V(50, 200, 0), LightShadows.Hard, 0.85f), (light.transform.eulerAngles, light.shadows, light.intensity));
		Assert.Equal((1000f, 1000f, 60f), (main.farClipPlane, other.farClipPlane, main.fieldOfView));
		Assert.Equal((RenderMode.ScreenSpaceOverlay, RenderMode.WorldSpace, main), (overlay.renderMode, world.renderMode, world.worldCamera));
		Assert.Equal((V(0, 1, -10), V(7, 0, 0)), (main.transform.position, main.transform.eulerAngles));
		// The list order is front1, back1, front2, back2.
		Assert.Equal(new[] { true, false, false, true }, bows.ConvertAll(g => g.activeSelf));
	}

	[Fact]
	public void TrainSoundsFpsShowsIapCanvasOpensButtonGoes()
	{
		TriggerActivation train = null;
		Text fps = null;
		GameObject iap = null;
		ActivateGameobject button = null;
		Host.Build(() =>
		{
			train = Add<TriggerActivation>("Station");
			train.train = Add<AudioSource>(train);
			train.train.clip = Scenes.Clip("Tren");
			train.trainSound = Scenes.Clip("Llegada");
			Add<FPSDisplay>(fps = Add<Text>("Fps")).textDisplay = fps;
			Scenes.Child(iap = Go("IAP", "IAPCanvas"), "Tienda").SetActive(false);
			Add<DestroyOnDisable>(button = Add<ActivateGameobject>("Comprar"));
		});
		// The arrival clip plays as soon as the station is built.
		Assert.Contains("AudioSource plays Llegada", Host.log);
		Host.Trigger(train.gameObject, Add<Collider>("Car"));
		// A collider without the Train tag must not start the train sound.
		Assert.DoesNotContain("AudioSource plays Tren", Host.log);
		Host.Trigger(train.gameObject, Add<Collider>("Engine", "Train"));
		Assert.Contains("AudioSource plays Tren", Host.log);
		// 150 frames of 0.02 s give 1 / 0.02 = 50 fps.
		Host.Run(3, 0.02f);
		Assert.Equal("50 fps", fps.text);
		button.Activate();
		Assert.True(iap.transform.GetChild(0).gameObject.activeSelf);
		button.Deactivate();
		Host.Step();
		// Unity's == reports a destroyed object as null. Deactivate followed by a step is expected
		// to destroy the button.
		Assert.True(button.gameObject == null);
	}

	[Fact]
	public void PrefsRestoreLevelsOrClearAndMenuShowsRandomPortrait()
	{
		UFE.config = new GlobalInfo { characters = new CharacterInfo[3] };
		// The key's suffix is the character index, so only Hero1 (index 1) starts at level 5.
		PlayerPrefs.SetInt("CHAMPION_LEVEL_1", 5);
		Character[] heroes = new Character[3];
		Host.Build(() =>
		{
			for (int i = 0; i < 3; i++)
			{
				heroes[i] = Add<Character>("Hero" + i);
				heroes[i].index = i;
				Add<FixPlayerPrefs>(heroes[i]);
			}
		});
		Assert.Equal(new[] { 0, 5, 0 }, Array.ConvertAll(heroes, h => h.level));
		Host.Step();
		Sprite[] pics = { Scenes.Blank("A"), Scenes.Blank("B"), Scenes.Blank("C") };
		// Seeding keeps the random pick the same on every run.
		UnityEngine.Random.InitState(3);
		Image menu = null;
		Host.Build(() =>
		{
			Add<CleanPlayerPrefs>("Clean");
			Add<RandomCharacterMM>(menu = Add<Image>("Menu")).characterPic = pics;
		});
		Host.Step();
		Assert.Contains(menu.sprite, pics);
		// CleanPlayerPrefs is expected to empty all prefs, including the CHAMPION_LEVEL key set
		// above.
		Assert.Empty(Host.Prefs);
	}
}
