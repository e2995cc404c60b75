/*
 * Builds the game's objects in code from Unity primitives and the game's components. LoadAssets
 * makes named materials, textures, shaders, audio clips, a mixer and a physic material. It
 * registers the textures and prefabs with Host under path keys and creates the prefabs inside a
 * callback given to Host.Prefabs. Build then makes a whole scene out of those static fields and
 * instantiates the registered Level1 prefab through Resources.Load, so LoadAssets has to run
 * first. Components are linked through fields set in the Add helper's callback right after
 * AddComponent and through listeners added to UnityEvents. Triggers filter on the car's layer
 * through CarMask.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Example {

	/// <summary>
	/// The game's scene, built in code from src/'s scripts and set the way the scene file would set
	/// them. Assets and prefabs are made once a run; the scene is built again at every load.
	/// Art and sounds are blank placeholders that carry a name.
	/// </summary>
	public static class Scene {
		public const int CarLayer = 8, ZombieLayer = 9, GroundLayer = 10;
		/// <summary>
		/// Only bit 8 is set, so CarMask is 256; it goes to the mask fields below, while the layer
		/// constants themselves go to GameObject.layer.
		/// </summary>
		const int CarMask = 1 << CarLayer;

		static Material brakeOff, brakeOn, carMaterial, smoke1, smoke2;
		static Texture tOriginale, tVerte, tRose, tRouge, tBleu;
		static Shader[] shaders;
		static AudioClip argent, outils, vaccins, tik, demarrage, moteur, cri1, cri2, grogne, attaque;
		static AudioMixer mixer;
		static PhysicMaterial friction;
		/// <summary>
		/// LoadAssets fills these static fields and BuildCar and Build dereference them, so
		/// building before LoadAssets meets null references.
		/// </summary>
		static GameObject carPrefab, driverPrefab, sparksPrefab, explosionPrefab, boxPrefab;

		/// <summary>
		/// Assets are created with a plain constructor and given a name, which is what Runner's
		/// Format prints for an object reference.
		/// </summary>
		static T Asset<T>(string name) where T : UnityEngine.Object, new() {
			T asset = new T();
			asset.name = name;
			return asset;
		}

		/// <summary>Makes the assets and prefabs and registers what Resources serves.</summary>
		public static void LoadAssets() {
			brakeOff = Asset<Material>("frein_eteint");
			brakeOn = Asset<Material>("frein_allume");
			tOriginale = Asset<Texture2D>("t_originale");
			tVerte = Asset<Texture2D>("t_verte");
			tRose = Asset<Texture2D>("t_rose");
			tRouge = Asset<Texture2D>("t_rouge");
			tBleu = Asset<Texture2D>("t_bleu");
			// Each texture is registered under "textures/" plus its name, e.g. "textures/t_verte".
			foreach (Texture t in new[] { tOriginale, tVerte, tRose, tRouge, tBleu }) Host.Register("textures/" + t.name, t);
			carMaterial = Asset<Material>("carrosserie");
			carMaterial.mainTexture = tOriginale;
			smoke1 = Asset<Material>("particules");
			smoke2 = Asset<Material>("particules2");
			// Index 0 is "Standard" and index 1 is "Mobile/Diffuse"; the array is handed to
			// ReplaceShaderS in Build.
			shaders = new[] { Asset<Shader>("Standard"), Asset<Shader>("Mobile/Diffuse") };
			argent = Asset<AudioClip>("argent");
			outils = Asset<AudioClip>("boiteaoutils");
			vaccins = Asset<AudioClip>("vaccins");
			tik = Asset<AudioClip>("tik");
			demarrage = Asset<AudioClip>("demarrage");
			moteur = Asset<AudioClip>("moteur");
			cri1 = Asset<AudioClip>("cri1");
			cri2 = Asset<AudioClip>("cri2");
			grogne = Asset<AudioClip>("zombie_grogne");
			attaque = Asset<AudioClip>("zombie_attaque");
			mixer = Asset<AudioMixer>("MasterMixer");
			mixer.SetFloat("VolumeExterieur", 0f);
			friction = Asset<PhysicMaterial>("pneu");

			// Driver, sparks, explosion and box prefabs are made before BuildCar, which reads
			// driverPrefab and sparksPrefab; Build reads boxPrefab and explosionPrefab later.
			Host.Prefabs(() => {
				driverPrefab = new GameObject("Conducteur");
				sparksPrefab = new GameObject("Etincelles");
				Add<ParticleSystem>(sparksPrefab);
				Add<DestroyAfterS>(sparksPrefab, d => d.Dtime = 1f);
				explosionPrefab = new GameObject("Explosion");
				Add<ParticleSystem>(explosionPrefab);
				Add<DestroyAfterS>(explosionPrefab, d => d.Dtime = 2f);
				boxPrefab = new GameObject("Caisse");
				Add<SphereCollider>(boxPrefab);
				// A car built with no parent becomes the prefab that the vehicle spawner gets in
				// Build.
				carPrefab = BuildCar(null).gameObject;
				EnableNextLevelS[] levels = { BuildLevel(1), BuildLevel(2), BuildLevel(3) };
				for (int i = 0; i < 3; i++) {
					// The levels form a ring: for i = 0 next is Level2 and previous is Level3; for
					// i = 2 next is (3 % 3) Level1 and previous is (4 % 3) Level2.
					levels[i].NextLevel = levels[(i + 1) % 3];
					levels[i].PreviousLevel = levels[(i + 2) % 3];
					// Keys are "Prefabs/levels/" plus the name BuildLevel gave, e.g.
					// "Prefabs/levels/Level1", the one Build loads.
					Host.Register("Prefabs/levels/" + levels[i].name, levels[i].gameObject);
				}
			});
			// carPrefab is read here, after the call that receives the callback assigning it.
			Host.Register("Prefabs/Vehicles/Car", carPrefab);
		}

		static GameObject Obj(string name, Transform parent, float x = 0f, float y = 0f, float z = 0f) {
			GameObject go = new GameObject(name);
			// SetParent with worldPositionStays false and then a local position makes coordinates
			// relative to the parent; a null parent puts the object at the scene root.
			go.transform.SetParent(parent, false);
			go.transform.localPosition = new Vector3(x, y, z);
			return go;
		}

		static GameObject UI(string name, Transform parent, bool active = true) {
			GameObject go = Obj(name, parent);
			// No coordinates are passed, so UI objects sit at their parent's local origin; active
			// false leaves them inactive until something enables them.
			go.AddComponent<RectTransform>();
			go.SetActive(active);
			return go;
		}

		static T Add<T>(GameObject go, Action<T> set = null) where T : Component {
			T c = go.AddComponent<T>();
			// The callback runs right after AddComponent, so every field it sets is in place
			// before the caller's next line.
			if (set != null) set(c);
			return c;
		}

		static SphereCollider Trigger(GameObject go) {
			return Add<SphereCollider>(go, c => c.isTrigger = true);
		}

		static Text Label(string name, Transform parent) {
			return Add<Text>(UI(name, parent));
		}

		// The car: body, four wheels on joints, lights, sounds and effects.
		static Transform BuildCar(Transform parent) {
			GameObject car = Obj("Car", parent, 0f, 0.5f, 0f);
			// The body and each wheel go on CarLayer, the layer CarMask selects.
			car.layer = CarLayer;
			Rigidbody rb = Add<Rigidbody>(car, r => r.mass = 1000f);
			Add<MeshCollider>(car);
			// This second collider starts disabled, so Runner's Col never returns it.
			Add<SphereCollider>(car, c => c.enabled = false);
			WreckS wreck = Add<WreckS>(car, w => {
				w.EtincellesPrefab = sparksPrefab.transform;
				// The mask holds only the zombie layer's bit, 512.
				w.NotEtincellesMask = 1 << ZombieLayer;
			});
			string[] names = { "RAVG", "RAVD", "RARG", "RARD" };
			Rigidbody[] wheels = new Rigidbody[4];
			for (int i = 0; i < 4; i++) {
				// Even i puts a wheel at x -0.8 and odd i at 0.8; i below 2 puts it at z 1.2,
				// otherwise -1.2. So RAVG is at (-0.8, -0.3, 1.2) and RARD at (0.8, -0.3, -1.2),
				// and the j, av and touch arrays below share these indices.
				GameObject w = Obj(names[i], car.transform, i % 2 == 0 ? -0.8f : 0.8f, -0.3f, i < 2 ? 1.2f : -1.2f);
				w.layer = CarLayer;
				wheels[i] = Add<Rigidbody>(w, r => r.mass = 20f);
				Add<SphereCollider>(w);
				Add<CollideS>(w);
				Add<angularvelocityS>(w);
				Add<ConfigurableJoint>(w);
				// Every wheel's SuspensionLimitS points at the body's WreckS.
				Add<SuspensionLimitS>(w, s => s.MainWreck = wreck);
			}
			// These are lookups by wheel index, so j[0] and j[1] are the wheels at z 1.2, and j[2]
			// and j[3] are those at z -1.2.
			ConfigurableJoint[] j = Array.ConvertAll(wheels, w => w.GetComponent<ConfigurableJoint>());
			angularvelocityS[] av = Array.ConvertAll(wheels, w => w.GetComponent<angularvelocityS>());
			CollideS[] touch = Array.ConvertAll(wheels, w => w.GetComponent<CollideS>());
			Add<vehiculeS>(car, v => {
				v.ravg = wheels[0];
				v.ravd = wheels[1];
				v.rarg = wheels[2];
				v.rard = wheels[3];
			});
			GameObject lights = Obj("FeuxArrieres", car.transform, 0f, 0f, -2f);
			MeshRenderer feux = Add<MeshRenderer>(lights);
			Add<FreinS>(car, f => {
				f.cj_ravg = j[0];
				f.cj_ravd = j[1];
				f.cj_rarg = j[2];
				f.cj_rard = j[3];
				f.Damper = 1000f;
				f.FeuxArrieres = feux;
				f.material_frein_eteint = brakeOff;
				f.material_frein_allume = brakeOn;
			});
			Add<FreinAMainS>(car, f => {
				// Only the two joints at z -1.2 are passed here.
				f.cj_rag = j[2];
				f.cj_rad = j[3];
				f.Damper = 1000f;
			});
			Add<suspensionS>(car, s => {
				s.damper = 20f;
				s.cj_avg = j[0];
				s.cj_avd = j[1];
				s.cj_arg = j[2];
				s.cj_ard = j[3];
			});
			Add<SurLeDosS>(car);
			Add<CollideS>(car);
			Add<CollisionS>(car);
			Add<centerofmassS>(car, c => c.cm = new Vector3(0f, -0.3f, 0f));
			Add<inertiatensorS>(car, i => i.DisplayOnly = true);
			Add<maxpenetrationvelocityS>(car, m => m.max = 3f);
			AccelerationS acc = Add<AccelerationS>(car);
			Add<DerapageS>(car, d => d.rb = rb);
			Add<ChangeColliderS>(car, c => c.rb = rb);
			// The Light on the Phares child starts disabled.
			Light phares = Add<Light>(Obj("Phares", car.transform, 0f, 0f, 2f), l => l.enabled = false);
			Add<PhareOnOffS>(car, p => p.Phares = phares);
			Add<colorS>(car, c => c.material = carMaterial);
			Add<ConducteurS>(car, c => {
				c.PrefabConducteur = driverPrefab.transform;
				c.PositionInCar = new Vector3(-0.4f, 0.3f, 0f);
			});
			Add<recordpositionS>(car, r => r.RecordingEnabled = true);
			// A SphereCollider on a PareChoc child at z 2.2 carries BreakOnCollisionS with
			// CollisionVelMax 15.
			Add<BreakOnCollisionS>(Add<SphereCollider>(Obj("PareChoc", car.transform, 0f, 0f, 2.2f)).gameObject, b => b.CollisionVelMax = 15f);

			GameObject engine = Obj("MoteurSound", car.transform);
			Add<SoundRoueS>(engine, s => {
				// SoundRoueS reads the angularvelocityS of wheels 2 and 3, the ones at z -1.2.
				s.avr1 = av[2];
				s.avr2 = av[3];
				s.AngularMax = 40f;
				s.PitchMin = 0.5f;
				s.PitchMax = 2f;
				s.VolumeMin = 0.2f;
				s.VolumeMax = 1f;
				// Each sound script gets an AudioSource added on its own object inside the
				// callback.
				s.audios = Add<AudioSource>(engine);
				s.Demarrage = demarrage;
				s.Moteur = moteur;
			});
			GameObject gravel = Obj("GravierSound", car.transform);
			Add<SoundGravierS>(gravel, s => {
				s.c_ravg = touch[0];
				s.c_ravd = touch[1];
				s.c_rarg = touch[2];
				s.c_rard = touch[3];
				s.av_ravg = av[0];
				s.av_ravd = av[1];
				s.av_rarg = av[2];
				s.av_rard = av[3];
				s.MinPitch = 0.5f;
				s.audios = Add<AudioSource>(gravel);
			});
			GameObject scream = Obj("CriSound", car.transform);
			Add<SoundCriS>(scream, s => {
				s.ClipCri = new[] { cri1, cri2 };
				s.audios = Add<AudioSource>(scream);
				s.acc = acc;
			});
			GameObject exhaust = Obj("Echappement", car.transform, 0.5f, 0f, -2f);
			Add<ParticleSystem>(exhaust, p => {
				p.emissionRate = 5f;
				p.maxParticles = 10;
			});
			Add<EchapementPSS>(exhaust);
			GameObject dust = Obj("PoussiereFx", car.transform);
			// PoussierePointS sits on the Poussiere object, while its particle system lives on the
			// separate PoussiereFx child passed as Destination; both follow wheel 2 and its
			// CollideS.
			Add<PoussierePointS>(Obj("Poussiere", car.transform), p => {
				p.reference = wheels[2].transform;
				p.referentiel = car.transform;
				p.Destination = dust.transform;
				p.ParticleS = Add<ParticleSystem>(dust);
				p.rb = rb;
				p.BCollisionS = touch[2];
				p.VelMin = 1f;
				p.VelMax = 20f;
				p.delta = new Vector3(0f, -0.3f, -0.5f);
			});
			GameObject smoke = Obj("FumeeNoire", car.transform, 0f, 0.5f, 1.5f);
			Add<ParticleSystem>(smoke);
			Add<FumeeNoireS>(smoke);
			return car.transform;
		}

		// A chunk of road: its trigger, a checkpoint, pickups and a zombie.
		static EnableNextLevelS BuildLevel(int n) {
			// Each level is a root object named Level1 to Level3; its trigger covers the root, and
			// CheckPointS sits on its checkpoint child at z 50.
			GameObject level = Obj("Level" + n, null);
			Trigger(level);
			EnableNextLevelS next = Add<EnableNextLevelS>(level, e => e.Level = n);
			GameObject checkpoint = Obj("CheckPoint" + n, level.transform, 0f, 0f, 50f);
			Trigger(checkpoint);
			GameObject back = Obj("AntiRetour" + n, checkpoint.transform);
			Add<CheckPointS>(checkpoint, c => c.antiretour = back.transform);
			string[] pickups = { "Coin", "Coins", "BigCoin", "CoinsBig", "Toolbox", "BoiteAOutils", "Vaccine", "TrousseVaccin" };
			// The array holds pairs: even entries name the object and odd entries give its
			// EventString. i takes 0, 2, 4 and 6, giving z 100, 200, 300 and 400, so for n = 2
			// "Coin2" is at z 100 and "Vaccine2" at z 400.
			for (int i = 0; i < pickups.Length; i += 2) {
				GameObject p = Obj(pickups[i] + n, level.transform, 0f, 0.5f, 100f + 50f * i);
				Trigger(p);
				// The string is copied into a local so the callback holds this pair's value rather
				// than reading the shared loop variable i.
				string e = pickups[i + 1];
				Add<DestroyOnCollisionS>(p, d => {
					d.UseTrigger = true;
					d.layercollision = CarMask;
					d.EventString = e;
				});
			}
			GameObject zombie = Obj("Zombie" + n, level.transform, 2f, 0f, 200f);
			// The zombie is on ZombieLayer, the layer WreckS's NotEtincellesMask names.
			zombie.layer = ZombieLayer;
			Add<SphereCollider>(zombie);
			Add<AudioSource>(zombie);
			Add<ZombieAnimationS>(zombie, z => z.type = n);
			Add<ZombieCollisionS>(zombie, z => z.layercollision = CarMask);
			Animator animator = Add<Animator>(zombie);
			// Idle and Attack each get a state behaviour and a SoundS, with volumes 0.5 and 1.
			Host.AddState(animator, "Idle", ScriptableObject.CreateInstance<ChooseAnimS>(), Sound(grogne, 0.5f));
			AttackS attack = ScriptableObject.CreateInstance<AttackS>();
			// s matches the state name passed on the next line.
			attack.s = "Attack";
			Host.AddState(animator, "Attack", attack, Sound(attaque, 1f));
			// A state with no sound of its own.
			Host.AddState(animator, "Walk");
			Add<AnimationDecalageTemp>(zombie);
			return next;
		}

		static SoundS Sound(AudioClip clip, float volume) {
			// SoundS is a ScriptableObject, so it is made with CreateInstance rather than new.
			SoundS s = ScriptableObject.CreateInstance<SoundS>();
			s.sound = clip;
			s.volume = volume;
			return s;
		}

		/// <summary>Builds the scene; Application.LoadLevel builds it again through here.</summary>
		public static void Build() {
			GameObject player = Obj("Player", null);
			GameObject world = Obj("World", null);
			Transform car = BuildCar(world.transform);
			Rigidbody carBody = car.GetComponent<Rigidbody>();
			// Instantiate names the copy "Level1(Clone)", so it is renamed, and Runner can then
			// find it as "Level1" or "World/Level1".
			GameObject level = UnityEngine.Object.Instantiate((GameObject)Resources.Load("Prefabs/levels/Level1", typeof(GameObject)));
			level.name = "Level1";
			level.transform.SetParent(world.transform);
			GameObject ground = Obj("Ground", world.transform, 0f, -0.5f, 0f);
			ground.layer = GroundLayer;
			Add<SphereCollider>(ground);
			// A loose rock: a body off the car's layer.
			GameObject rocher = Obj("Rocher", world.transform, 5f, 0f, 30f);
			Add<SphereCollider>(rocher);
			Add<Rigidbody>(rocher);

			// Player
			PlayerS ps = Add<PlayerS>(player, p => p.vehicule = car);
			PlayerZombieGameS pzg = Add<PlayerZombieGameS>(player);
			SaveLoadPreferencesS slp = Add<SaveLoadPreferencesS>(player);
			Add<AudioSource>(player);
			Add<PlayerUIS>(player, u => {
				u.PhysicMat = friction;
				u.player = ps;
			});
			Add<PlayerExplosionMineS>(player, e => {
				e.Explosion = explosionPrefab;
				e.player = ps;
			});
			// The accelerometer component's sensibility method is wired to a settings slider
			// further down.
			AccelerometreS accelerometre = Add<AccelerometreS>(player);

			// Day and night
			GameObject sun = Obj("Sun", null, 0f, 50f, 0f);
			Light sunLight = Add<Light>(sun);
			// QJour turns 50 degrees about x and QNuit -10, both with 30 about y.
			DayLightS daylight = Add<DayLightS>(sun, d => {
				d.sun = sunLight;
				d.QJour = Quaternion.Euler(50f, 30f, 0f);
				d.QNuit = Quaternion.Euler(-10f, 30f, 0f);
				d.MinSunI_DayValue = 0.2f;
				d.ParticleMaterial = smoke1;
				d.ParticleMaterial2 = smoke2;
			});
			CycleJourNuitS cycle = Add<CycleJourNuitS>(Obj("Cycle", null), c => c.speed = 0.05f);

			// The road beside the chunks: stores, mines, lines, zones and spawners.
			StoreS[] stores = new StoreS[4];
			for (int i = 0; i < 4; i++) {
				// Stores stand at x 10 and z 400, 500, 600 and 700, each with an arrow 5 above it.
				GameObject s = Obj("Store" + (i + 1), world.transform, 10f, 0f, 400f + 100f * i);
				Trigger(s);
				stores[i] = Add<StoreS>(s, st => {
					st.layerstore = CarMask;
					st.missiontime = 30f;
					st.zombieprice = 10;
					st.vaccinprice = 20;
					st.timeprice = 1;
				});
				GameObject arrow = Obj("FlecheStore" + (i + 1), world.transform, 10f, 5f, 400f + 100f * i);
				stores[i].flechestore = arrow;
			}
			// The first store gets tutoriel and the fourth gets storeclosed.
			stores[0].tutoriel = true;
			stores[3].storeclosed = true;
			// i takes 1 and 2, so only Store2 and Store3 get a door and a mine zone: Porte2 at z
			// 495 with MinesPorte2 at 490, and Porte3 at 595 with MinesPorte3 at 590.
			for (int i = 1; i < 3; i++) {
				GameObject door = Obj("Porte" + (i + 1), world.transform, 10f, 0f, 395f + 100f * i);
				Add<Rigidbody>(door, r => r.isKinematic = true);
				Add<HingeJoint>(door);
				GameObject mines = Obj("MinesPorte" + (i + 1), world.transform, 10f, 0f, 390f + 100f * i);
				Trigger(mines);
				Add<ZoneMinesS>(mines, z => z.layermines = CarMask);
				stores[i].porte = Add<PorteStoreS>(door, p => p.collidermine = mines);
			}
			GameObject mineField = Obj("Mines", world.transform, -10f, 0f, 300f);
			Trigger(mineField);
			Add<ZoneMinesS>(mineField, z => z.layermines = CarMask);
			GameObject start = Obj("StartLine", world.transform, 0f, 0f, 10f);
			Trigger(start);
			Add<UIStart>(start, u => u.layerstart = CarMask);
			GameObject finish = Obj("FinishLine", world.transform, 0f, 0f, 900f);
			Trigger(finish);
			Add<UIArrivee>(finish, u => u.layerarrivee = CarMask);
			GameObject ghost = Obj("Ghost", world.transform);
			Add<replayS>(ghost);
			Add<recordpositionS>(ghost, r => {
				r.Path.Add(new Point { pos = new Vector3(0f, 0.5f, 10f), rot = Quaternion.identity, t = 0f });
				r.Path.Add(new Point { pos = new Vector3(0f, 0.5f, 30f), rot = Quaternion.identity, t = 1f });
				r.Path.Add(new Point { pos = new Vector3(2f, 0.5f, 50f), rot = Quaternion.Euler(0f, 90f, 0f), t = 2f });
				// n is set after the three points are added, so it is 3.
				r.n = r.Path.Count;
			});
			Add<ReplayAllS>(ghost, r => r.Famtome = ghost.transform);
			GameObject slow = Obj("SlowMo", world.transform, 0f, 0f, 600f);
			Trigger(slow);
			GameObject fleche = Obj("Fleche", slow.transform, 0f, 3f, 0f);
			Add<SlowMotionS>(slow, s => {
				s.layerslowmotion = CarMask;
				s.fleche = fleche;
				// CamPos is made inside the callback as a child of SlowMo, at local (5, 3, 0).
				s.CameraPosition = Obj("CamPos", slow.transform, 5f, 3f, 0f).transform;
			});
			// Spawners sits at World's origin, so the spawner's local z of 700 is also its z in
			// World.
			GameObject spawner = Obj("Spawner", Obj("Spawners", world.transform).transform, 0f, 0f, 700f);
			Trigger(spawner);
			Add<GenerateObjectS>(spawner, g => {
				g.prefab = boxPrefab.transform;
				g.YPosition = 0.5f;
				g.ObjectPosition = spawner.transform;
				// The box spawner reads the scene car's Rigidbody, not the prefab's.
				g.speedrigisbody = carBody;
				g.UseTrigger = true;
				g.layercollision = CarMask;
			});
			Add<InstanciateVehicleS>(Obj("VehicleSpawner", world.transform), v => {
				v.player = ps;
				v.delta = new Vector3(3f, 0f, 5f);
				// New vehicles come from carPrefab, with delta (3, 0, 5).
				v.prefab = carPrefab.transform;
			});
			GameObject tutoPickup = Obj("TutoPickup", world.transform, 0f, 0.5f, 20f);
			Trigger(tutoPickup);
			Add<DestroyOnCollisionS>(tutoPickup, d => {
				d.UseTrigger = true;
				d.layercollision = CarMask;
				d.EventString = "Tuto";
			});
			// A pack of zombies that shows while the car is in its zone, gone AutoDestroyT s after an entry.
			GameObject zone = Obj("ZombiePackZone", world.transform, 0f, 0f, 800f);
			Trigger(zone);
			GameObject[] pack = new GameObject[3];
			for (int i = 0; i < 3; i++) {
				pack[i] = Obj("PackZombie" + (i + 1), world.transform, -2f + 2f * i, 0f, 810f);
				// Pack members are bare objects at x -2, 0 and 2 and z 810. They start inactive,
				// and the zone's EnableOnTriggerS gets them as ToEnable.
				pack[i].SetActive(false);
			}
			Add<EnableOnTriggerS>(zone, e => {
				e.ToEnable = pack;
				e.AutoDestroyT = 20f;
			});

			// The canvas: HUD, settings, panels, trade centre, garage and tutorial.
			Transform canvas = UI("Canvas", null).transform;
			// Add returns the component, so .gameObject reaches its object for a further Add;
			// TiltS and an Image share TiltImage.
			Add<Image>(Add<TiltS>(UI("TiltImage", canvas)).gameObject);
			Add<speedS>(Label("Speed", canvas).gameObject, s => s.rb = carBody);
			Add<CoinS>(Label("Coins", canvas).gameObject, c => c.player = pzg);
			Add<UIVaccinsS>(Label("Vaccins", canvas).gameObject, v => v.player = pzg);
			GameObject vaccinImage = Add<Image>(UI("VaccinImage", canvas)).gameObject;
			Add<UIVaccinMissionS>(UI("VaccinMission", canvas), v => {
				v.player = pzg;
				v.imagevaccin = vaccinImage;
			});
			GameObject vaccinKit = UI("KitVaccins", canvas);
			Add<VaccinS>(vaccinKit);
			UI("Kit1", vaccinKit.transform);
			UI("Kit2", vaccinKit.transform);
			Add<ZombiesKilledS>(Label("Zombies", canvas).gameObject, z => z.player = pzg);
			Slider wreckSlider = Add<Slider>(UI("WreckSlider", canvas));
			Add<UI_WreckS>(wreckSlider.gameObject, w => w.slider = wreckSlider);
			UITimerS timer = Add<UITimerS>(Label("Timer", canvas).gameObject, t => {
				t.color1 = Color.white;
				t.color2 = Color.red;
				t.TempColor2 = 10f;
			});
			GameObject dial = UI("SoleilLune", canvas);
			Add<UISoleilLuneS>(dial, u => {
				u.soleillune = (RectTransform)dial.transform;
				u.tex = Label("DayText", canvas);
			});
			GameObject fps = Label("FPS", canvas).gameObject;
			Add<HUDFPS>(fps);
			Add<OnOffS>(fps);
			Toggle phares = Add<Toggle>(UI("TogglePhares", canvas));
			// Changes to the phares toggle call PlayerS.SetPhares. The flip-flap button's event
			// sets isOn, and Toggle's isOn setter raises onValueChanged when the value changes, so
			// the button also reaches SetPhares.
			phares.onValueChanged.AddListener(ps.SetPhares);
			ButtonFlipFlapS flipflap = Add<ButtonFlipFlapS>(UI("FlipFlapPhares", canvas), b => b.input = "Phares");
			flipflap.m_MyEvent.AddListener(b => phares.isOn = b);
			EventTrigger garageButton = Add<EventTrigger>(UI("ButtonGarage", canvas));

			// These links are set at this point because the phares toggle they need is made only
			// just above.
			pzg.player = ps;
			pzg.daylight = daylight;
			pzg.SoundArgent = argent;
			pzg.SoundBoiteAoutils = outils;
			pzg.SoundVaccins = vaccins;
			pzg.SoundTik = tik;
			pzg.volume = 1f;
			pzg.phares = phares;
			slp.LoadDestinationFolder = world.transform;
			slp.PosVehicle = new Vector3(0f, 0.5f, 0f);
			slp.pzg = pzg;
			slp.ps = ps;
			slp.cjn = cycle;

			// Settings: each widget's change event as the settings screen wires it.
			Transform settings = UI("Settings", canvas).transform;
			// Add's return value for PlayerUIS was not kept, so it is fetched back here.
			PlayerUIS ui = player.GetComponent<PlayerUIS>();
			// The arguments after the name are min, max, start value, decimals and unit; Masse,
			// for example, runs from 100 to 3000, starts at 1000 and uses " kg".
			Setting(settings, "Friction", 0f, 1f, 0.6f, 2, "", ui.SetDynamicFriction);
			Setting(settings, "Masse", 100f, 3000f, 1000f, 0, " kg", ui.SetMasse);
			Setting(settings, "MasseRoue", 1f, 100f, 20f, 0, " kg", ui.SetMasseRoue);
			Setting(settings, "SuspForce", 0f, 200f, 60f, 0, "", ui.SetMaxForceSuspension);
			Setting(settings, "SuspSpring", 0f, 1000f, 300f, 0, "", ui.SetSpringSuspension);
			Setting(settings, "Power", 0f, 2000f, 500f, 0, "", ui.SetPower);
			Setting(settings, "Sensibility", 0f, 0.9f, 0.5f, 2, "", accelerometre.sensibility);
			Switch(settings, "ToggleAvant", false, ui.SetTractionAvant);
			Switch(settings, "ToggleArriere", true, ui.SetTractionArriere);

			// Graphics settings
			GameObject graphics = Obj("Graphics", null);
			shadowS shadow = Add<shadowS>(graphics, s => s.l = sunLight);
			Add<PixelsLightCountS>(graphics);
			ReplaceShaderS replace = Add<ReplaceShaderS>(graphics, r => {
				r.shaders = shaders;
				r.materials = new[] { carMaterial, smoke1 };
			});
			Switch(settings, "ToggleShadow", true, shadow.Shadow);
			// Two PixelLightCountS components share the Graphics object, with lc 0 and lc 4, and
			// each is wired to its own toggle.
			Switch(settings, "ToggleLights0", false, Add<PixelLightCountS>(graphics, p => p.lc = 0).PixelLight);
			Switch(settings, "ToggleLights4", false, Add<PixelLightCountS>(graphics, p => p.lc = 4).PixelLight);
			Switch(settings, "ToggleShader0", false, replace.SetShader0);
			Switch(settings, "ToggleShader1", false, replace.SetShader1);
			Switch(settings, "ToggleFPS", true, fps.GetComponent<OnOffS>().OnOff);

			// Pause, fail, timeout and restart
			GameObject fail = UI("UIFail", canvas);
			Add<UIFailS>(fail, f => f.failt = UI("FailPanel", fail.transform).transform);
			GameObject timeout = UI("UITimeout", canvas);
			Add<UITimeoutS>(timeout, t => t.timeoutt = UI("TimeoutPanel", timeout.transform).transform);
			// The restart dialog and the pause panel start inactive.
			GameObject restart = UI("RestartDialog", canvas, false);
			Add<UIRestartS>(restart);
			Add<OnOffS>(restart);
			GameObject pause = UI("PausePanel", canvas, false);
			Add<UITimeOffS>(pause, t => t.startOnEnbale = true);
			Add<OnOffS>(pause);

			// Trade centre
			GameObject tc = UI("TradeCenterCtl", canvas);
			// The trade centre panel starts inactive; its sub-panels are its children.
			GameObject panel = UI("TradeCenter", canvas, false);
			Transform p = panel.transform;
			GameObject rewardPanel = UI("TCReward", p);
			Add<OnOffS>(rewardPanel);
			UIRewardS reward = Add<UIRewardS>(rewardPanel, r => {
				r.txt = Label("RewardText", rewardPanel.transform);
				r.bulletext = Label("Bulle", rewardPanel.transform);
				// Three counters step by 0.05 and the total steps by 0.02.
				r.zombiekilled_increment = Counter("RewardZombies", rewardPanel.transform, 0.05f);
				r.vaccins_increment = Counter("RewardVaccins", rewardPanel.transform, 0.05f);
				r.timesaved_increment = Counter("RewardTime", rewardPanel.transform, 0.05f);
				r.reward_increment = Counter("RewardTotal", rewardPanel.transform, 0.02f);
			});
			// ComptageVaccins is made first so that ComptageZombies can name it as nextcomptage.
			// The zombie counter counts to 5 with multiplier 10 and the vaccine counter to 3 with
			// multiplier 20. Only the zombie counter gets the player's AudioSource as ass.
			UIComptageS bonus2 = Countdown("ComptageVaccins", rewardPanel.transform, 3, 20, null);
			Countdown("ComptageZombies", rewardPanel.transform, 5, 10, bonus2).ass = player.GetComponent<AudioSource>();
			GameObject mission = UI("TCMission", p);
			UITradeCenterS trade = Add<UITradeCenterS>(tc, t => {
				t.tradecenter = (RectTransform)p;
				t.tradecenterwelcome = (RectTransform)UI("TCWelcome", p).transform;
				t.tradecenterclosed = (RectTransform)UI("TCClosed", p).transform;
				t.tradecentermission = (RectTransform)mission.transform;
				t.tradecenterwelldone = (RectTransform)UI("TCWellDone", p).transform;
				t.tradecenterreward = (RectTransform)rewardPanel.transform;
				t.timetext = Label("TCTimeText", mission.transform);
				t.pzg = pzg;
				t.slp = slp;
				t.rewardtext = reward;
				t.timer = timer;
				t.mastermixer = mixer;
			});
			// The onenable event of RestartEvent gets trade.DisplayOff as a listener.
			Add<EventRestartS>(UI("RestartEvent", canvas), e => e.onenable.AddListener(trade.DisplayOff));

			// Garage
			GameObject garageCtl = UI("GarageCtl", canvas);
			GameObject garage = UI("Garage", canvas);
			Add<CanvasGroup>(garage);
			UIGarageS g = Add<UIGarageS>(garageCtl, x => {
				x.pzg = pzg;
				x.slp = slp;
				x.notenoughcoins = (RectTransform)UI("NotEnoughCoins", canvas).transform;
				x.garage = (RectTransform)garage.transform;
				x.t_originale = tOriginale;
				x.t_verte = tVerte;
				x.t_rose = tRose;
				x.t_rouge = tRouge;
				x.t_bleu = tBleu;
				x.noturbo_value = 20f;
				x.turbo_value = 40f;
				x.megaturbo_value = 80f;
			});
			// After the name, Item takes the price getter, buy and set method names as strings,
			// then keepinteractable and alreadybuyed; repair has no set name, and only
			// ItemOriginale starts owned.
			Item(garage.transform, g, "ItemRepair", "GetRepairPrice", "buyrepaircar", "", true, false);
			Item(garage.transform, g, "ItemOriginale", "GetColorPrice", "buyvoitureoriginale", "setvoitureoriginale", true, true);
			Item(garage.transform, g, "ItemBleu", "GetColorPrice", "buyvoiturebleu", "setvoiturebleu", true, false);
			Item(garage.transform, g, "ItemRouge", "GetColorPrice", "buyvoiturerouge", "setvoiturerouge", true, false);
			Item(garage.transform, g, "ItemVerte", "GetColorPrice", "buyvoitureverte", "setvoitureverte", true, false);
			Item(garage.transform, g, "ItemNoTurbo", "GetTurboPrice", "buynoturbo", "setnoturbo", true, false);
			Item(garage.transform, g, "ItemTurbo", "GetTurboPrice", "buysimpleturbo", "setsimpleturbo", true, false);
			Item(garage.transform, g, "ItemMegaTurbo", "GetMegaTurboPrice", "buymegaturbo", "setmegaturbo", true, false);
			// ItemRose has no UIPriceS, only a UIBuyedS with its own Buyed image.
			GameObject rose = UI("ItemRose", garage.transform);
			Add<UIBuyedS>(rose, b => b.DisplayImage = (RectTransform)UI("ItemRoseBuyed", rose.transform).transform);
			Add<UIChangeColorS>(Label("ColorPrice", garage.transform).gameObject, c => {
				c.garage = g;
				// The Text is the one Label put on the same object.
				c.changecolorprice_text = c.GetComponent<Text>();
			});

			// UI effects, on the panels they animate.
			Add<UICheckS>(UI("NotEnoughCoinsText", canvas), c => c.CheckRayon = 5f);
			Add<UIClignotteS>(Add<Image>(UI("FlecheClignote", canvas)).gameObject);
			Add<UIEffectS>(UI("BoutonEffet", canvas));
			Add<UIGrowS>(UI("BoutonGrow", canvas));
			Add<UIMoveS>(UI("BandeauMove", canvas), m => m.MoveDelta = new Vector2(100f, 0f));
			Add<UIRotateS>(UI("RoueRotate", canvas), r => r.RotateTo = 90f);

			// Tutorial: five pages, each moving on to the next.
			GameObject tuto = UI("Tuto", canvas);
			GameObject[] pages = new GameObject[5];
			// All five pages start inactive. On pages 1 to 4, the Tuto script's event calls Next
			// for that page, which hides it and shows the following one; page 5 instead holds
			// TutoStopS aimed at the whole tutorial.
			for (int i = 0; i < 5; i++) pages[i] = UI("Page" + (i + 1), tuto.transform, false);
			Add<TutoStartS>(tuto, t => t.page1 = pages[0].transform);
			Add<TutoNextPageS>(pages[0], t => t.missionsuccessedevent.AddListener(Next(pages, 0)));
			// Page 1's DeleteEventTriggerS holds the garage button's EventTrigger, and its
			// RemoveComponent runs from page 1's onenable along with PlayerS.ResetInput.
			DeleteEventTriggerS delete = Add<DeleteEventTriggerS>(pages[0], d => d.eventtrigger = garageButton);
			Add<UITutoEnableS>(pages[0], t => {
				t.ToEnableDisable = new[] { settings };
				t.MonoToEnableDisable = new MonoBehaviour[] { flipflap };
			});
			Add<UIEventOnEnableS>(pages[0], e => {
				e.onenable.AddListener(ps.ResetInput);
				e.onenable.AddListener(delete.RemoveComponent);
			});
			Add<TutoStoreEnteredS>(pages[1], t => t.storeenteredevent.AddListener(Next(pages, 1)));
			Add<TutoMissionAcceptedS>(pages[2], t => t.missionacceptedevent.AddListener(Next(pages, 2)));
			Add<TutoMissionSuccessS>(pages[3], t => t.missionsuccessedevent.AddListener(Next(pages, 3)));
			Add<TutoStopS>(pages[4], t => t.todestroy = tuto);
			// The tutorial, its pickup and Store1 are handed to SpecialTutoLevelS.
			Add<SpecialTutoLevelS>(Obj("TutoLevel", world.transform), s => s.ToDisableOnTuto = new[] { tuto, tutoPickup, stores[0].gameObject });
		}

		/// <summary>
		/// Callers pass i from 0 to 3, so i + 1 stays within the five pages.
		/// </summary>
		static UnityAction Next(GameObject[] pages, int i) {
			return () => {
				pages[i].SetActive(false);
				pages[i + 1].SetActive(true);
			};
		}

		static void Setting(Transform parent, string name, float min, float max, float value, int decimals, string unit, UnityAction<float> call) {
			Slider slider = Add<Slider>(UI("Slider" + name, parent), s => {
				s.minValue = min;
				s.maxValue = max;
				// The value is set before any listener is added, so this first assignment calls
				// neither call nor the label.
				s.value = value;
			});
			SliderTextS label = Add<SliderTextS>(UI("Label" + name, parent), l => {
				l.t = l.gameObject.AddComponent<Text>();
				l.NBDecimale = decimals;
				l.string_add = unit;
			});
			slider.onValueChanged.AddListener(call);
			slider.onValueChanged.AddListener(label.ChangeValue);
			Add<CallEventStartS>(slider.gameObject);
		}

		static void Switch(Transform parent, string name, bool on, UnityAction<bool> call) {
			// isOn is likewise set before the listener is added, so the start value reaches no
			// callback here.
			Toggle toggle = Add<Toggle>(UI(name, parent), t => t.isOn = on);
			toggle.onValueChanged.AddListener(call);
			Add<CallEventStartS>(toggle.gameObject);
		}

		static UIIncrementS Counter(string name, Transform parent, float step) {
			return Add<UIIncrementS>(Label(name, parent).gameObject, i => i.incrementtime = step);
		}

		static UIComptageS Countdown(string name, Transform parent, int to, int mult, UIComptageS next) {
			return Add<UIComptageS>(Label(name, parent).gameObject, c => {
				c.tex = c.GetComponent<Text>();
				c.to = to;
				c.multiplicateur = mult;
				// The multiplier label is a sibling named after the counter, e.g.
				// "ComptageZombiesMult".
				c.multTex = Label(name + "Mult", parent);
				c.ac = tik;
				c.volume = 1f;
				c.wait = 0.1f;
				c.nextcomptage = next;
			});
		}

		static void Item(Transform garage, UIGarageS g, string name, string getter, string buy, string set, bool keep, bool owned) {
			GameObject item = UI(name, garage);
			Add<CanvasGroup>(item);
			Add<UIPriceS>(item, u => {
				u.garage = g;
				u.fonction_getprice = getter;
				u.fonction_buy = buy;
				u.fonction_set = set;
				// The price text and the Buyed image are children of the item and are named after
				// it, e.g. "ItemBleuPrice" and "ItemBleuBuyed".
				u.pricetext = Label(name + "Price", item.transform);
				u.buyedimage = (RectTransform)UI(name + "Buyed", item.transform).transform;
				u.keepinteractable = keep;
				u.alreadybuyed = owned;
			});
		}
	}
}
