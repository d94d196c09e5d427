/*
 * Builds the three scenes in code for the engine: Register hands each builder to Engine.AddLevel,
 * and on a level load the engine clears every object and runs the matching builder before that
 * frame's Awake and Start. Each builder creates objects through Make and Add and sets the game
 * scripts' public fields directly, so every reference a script reads exists before it wakes. Named
 * supplies blank assets and Point the spawn and patrol positions.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: what the game's three scene files would hold, built in code. Missing art
/// (sprites, materials, clips) is a blank named placeholder; prefabs sit under an inactive object.
/// </summary>
public static class Levels
{
	public static void Register()
	{
		// The order fixes the scene indexes that LoadLevel(int) uses: Menu is 0, Level1 is 1 and
		// Garage is 2; a second Register would add duplicates, and LoadLevel by name then finds
		// the first.
		Engine.AddLevel("Menu", Levels.Menu);
		Engine.AddLevel("Level1", Levels.Level1);
		Engine.AddLevel("Garage", Levels.Garage);
	}
	public static void Menu()
	{
		Levels.Add<AdsManager>("AdsManager");
		Levels.Add<Play>("Play");
		// Camera.main only finds an enabled camera on an active object tagged MainCamera, so the
		// tag must be set here.
		GameObject camera = Levels.Make("MainCamera", null);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		Levels.Add<MApplication>("MApplication").viewArea = new Rect(0f, 0f, 800f, 480f);
		MUIComponent title = Levels.Add<MUIComponent>("Title");
		title.width = 200f;
		title.height = 60f;
		title.aligment = MUIComponent.AligmentType.TOP_CENTER;
	}
	public static void Level1()
	{
		Levels.Add<AdsManager>("AdsManager");
		SoundManager sound = Levels.Add<SoundManager>("SoundManager");
		sound.soundManager = sound.gameObject.AddComponent<AudioSource>();
		sound.playerEat = Levels.Named<AudioClip>("eat");
		sound.enemyBeat = Levels.Named<AudioClip>("enemyBeat");
		sound.copsAudioSource = Levels.Add<AudioSource>("CopsRadio");
		sound.cops1 = Levels.Named<AudioClip>("cops1");
		sound.cops2 = Levels.Named<AudioClip>("cops2");
		sound.cops3 = Levels.Named<AudioClip>("cops3");
		sound.cops4 = Levels.Named<AudioClip>("cops4");
		sound.copsRadioAudioClips = new AudioClip[] { sound.cops1, sound.cops2, sound.cops3, sound.cops4 };
		sound.wastedSource = Levels.Add<AudioSource>("WastedSound");
		sound.wastedClip = Levels.Named<AudioClip>("wasted");
		sound.backMusic = Levels.Add<AudioSource>("BackMusic");
		sound.tree = Levels.Add<AudioSource>("TreeSound");
		sound.siren = Levels.Add<AudioSource>("Siren");
		sound.siren.gameObject.SetActive(false);

		// The inactive Prefabs root keeps Person, CopCar and HitParticle out of activeInHierarchy,
		// so the engine gives them no Awake, updates or contacts and tag searches skip them;
		// Instantiate copies a template as a root with its own activeSelf, so the clones run.
		GameObject prefabs = Levels.Make("Prefabs", null);
		prefabs.SetActive(false);
		GameObject person = Levels.Make("Person", prefabs.transform);
		person.tag = "SmallSpore";
		SmallSpore smallSpore = person.AddComponent<SmallSpore>();
		NavAI navAI = person.AddComponent<NavAI>();
		navAI.normalSpeed = 2f;
		navAI.esacpeSpeed = 4f;
		person.AddComponent<NavMeshAgent>().stoppingDistance = 0.5f;
		person.AddComponent<Animator>();
		person.AddComponent<SphereCollider>();
		// Instantiate remaps fields that point into the copied hierarchy, so a spawned person's
		// car is its own Car child, not this template's.
		smallSpore.car = Levels.Add<RagdollPerson>("Car", person.transform).gameObject;
		Levels.Add<Rigidbody>("Body", smallSpore.car.transform);
		Levels.Make("Shadow", person.transform);
		// Kept in a variable so that oldPersonMaterial below is the same object that the Mesh
		// renderer uses.
		Material personMaterial = Levels.Named<Material>("person");
		Levels.Add<Renderer>("Mesh", person.transform).material = personMaterial;
		GameObject copCar = Levels.Make("CopCar", prefabs.transform);
		copCar.tag = "Cop";
		// Contacts compare distance with the sum of radii, so this car touches the Player (radius
		// 1) within 2.5 units; a collider that is not a sphere counts as 0.5.
		copCar.AddComponent<SphereCollider>().radius = 1.5f;
		GameObject hitParticle = Levels.Make("HitParticle", prefabs.transform);
		hitParticle.AddComponent<ParticleSystem>();

		GameObject player = Levels.Make("Player", null);
		player.tag = "Player";
		player.AddComponent<PlayerMovement>();
		player.AddComponent<Rigidbody>();
		player.AddComponent<Animator>();
		player.AddComponent<SphereCollider>().radius = 1f;
		// oldPlayerMaterial is later read from skin.material, so the material has to be set on the
		// next line first.
		Renderer skin = player.AddComponent<Renderer>();
		skin.material = Levels.Named<Material>("player");
		// Menu's MainCamera was cleared on load, so this is the only tagged camera in Level1;
		// CameraOne to CameraThree are untagged children.
		GameObject gameCamera = Levels.Make("GameCamera", null);
		gameCamera.tag = "MainCamera";
		gameCamera.AddComponent<Camera>();
		ChangeCamera cameras = player.AddComponent<ChangeCamera>();
		cameras.cameraOne = Levels.Add<Camera>("CameraOne", gameCamera.transform).gameObject;
		cameras.cameraTwo = Levels.Add<Camera>("CameraTwo", gameCamera.transform).gameObject;
		cameras.cameraThree = Levels.Add<Camera>("CameraThree", gameCamera.transform).gameObject;
		TimeStopScript timeStop = player.AddComponent<TimeStopScript>();
		timeStop.sun = Levels.Add<Light>("Sun");
		timeStop.particlesHandler = Levels.Make("SlowParticles", player.transform);
		timeStop.particlesHandler.AddComponent<UnscaledTimeParticles>().particleSystem = timeStop.particlesHandler.AddComponent<ParticleSystem>();
		timeStop.player = player;
		timeStop.newPlayerMaterial = Levels.Named<Material>("playerSlow");
		timeStop.oldPlayerMaterial = skin.material;
		timeStop.newPersonMaterial = Levels.Named<Material>("personSlow");
		timeStop.oldPersonMaterial = personMaterial;
		timeStop.backMusic = sound.backMusic;

		GameManager game = Levels.Add<GameManager>("GameManager");
		game.gameObject.AddComponent<AudioSource>();
		game.hungryBar = Levels.Add<Scrollbar>("HungryBar");
		game.healthBar = Levels.Add<Scrollbar>("HealthBar");
		game.timeBar = Levels.Add<Scrollbar>("TimeBar");
		game.diePanel = Levels.Add<Wasted>("DiePanel").gameObject;
		game.hitParticle = hitParticle;
		// HitPoint follows the player, since a child keeps its offset from its parent.
		game.hitPoint = Levels.Make("HitPoint", player.transform);
		game.gameCamera = gameCamera;
		game.wastedCamera = Levels.Add<Camera>("WastedCamera").gameObject;
		game.accidentCountText = Levels.Add<Text>("AccidentCount");
		game.mobileControl = Levels.Make("MobileControl", null);
		game.fadePanel = Levels.Make("FadePanel", null);
		Levels.Add<ParticleAnimator>("PanelParticles", game.fadePanel.transform).gameObject.AddComponent<ParticleSystem>();
		game.playbtn = Levels.Make("PlayButton", null);
		game.pauseBtn = Levels.Make("PauseButton", null);
		game.wastedAS = Levels.Make("WastedAS", null);
		game.sirenGO = sound.siren.gameObject;

		WantedLevel wanted = Levels.Add<WantedLevel>("WantedLevel");
		// Range(0, 7) gives stars0 to stars6; a sprite's index in this array is the star count the
		// driver prints, found with Array.IndexOf on the sprite shown.
		wanted.starsSprites = Enumerable.Range(0, 7).Select(i => Levels.Named<Sprite>("stars" + i)).ToArray();
		wanted.stars = Levels.Add<Image>("Stars");
		EnemySpawn spawn = Levels.Add<EnemySpawn>("EnemySpawn");
		spawn.smallSpore = new GameObject[] { person };
		spawn.spawnPoints = new Transform[] { Levels.Point(-15f, 20f), Levels.Point(15f, 20f), Levels.Point(0f, -20f) };
		spawn.personsInScene = new GameObject[0];
		spawn.copsCars = new GameObject[] { copCar };
		spawn.copPoints = new Transform[] { Levels.Point(-35f, 35f), Levels.Point(35f, -35f) };
		NavSystem navSystem = Levels.Add<NavSystem>("NavSystem");
		// Navigation bounds span -40 to 40 on x and z, which contains every spawn and cop point
		// above (at most 35 on either axis).
		navSystem.xSizeMin = navSystem.zSizeMin = -40f;
		navSystem.xSizeMax = navSystem.zSizeMax = 40f;

		RagdollPerson tree = Levels.Add<RagdollPerson>("Tree");
		tree.transform.position = new Vector3(0f, 0f, -8f);
		tree.gameObject.AddComponent<Tree>();
		tree.gameObject.AddComponent<BoxCollider>();
		// Trunk and Crown are made after Tree moves to (0, 0, -8), so by Make's rule they stay at
		// the world origin with offset (0, 0, 8).
		Levels.Add<Rigidbody>("Trunk", tree.transform);
		Levels.Add<Rigidbody>("Crown", tree.transform);
		PlantAI plant = Levels.Add<PlantAI>("Plant");
		plant.transform.position = new Vector3(10f, 0f, 0f);
		plant.normalSpeed = 1f;
		plant.gameObject.AddComponent<Plant>();
		plant.gameObject.AddComponent<NavMeshAgent>().stoppingDistance = 1f;
		plant.gameObject.AddComponent<SphereCollider>();
		EnemyAI enemy = Levels.Add<EnemyAI>("BigSpore");
		enemy.transform.position = new Vector3(30f, 0f, 30f);
		enemy.normalSpeed = 2f;
		enemy.followSpeed = 5f;
		enemy.gameObject.AddComponent<BigSpore>();
		enemy.gameObject.AddComponent<NavMeshAgent>().stoppingDistance = 0.5f;
		enemy.gameObject.AddComponent<SphereCollider>().radius = 1.5f;
	}
	public static void Garage()
	{
		Levels.Add<AdsManager>("AdsManager");
		// Inside Levels the name Garage means this class's method, so global:: is needed to reach
		// the Garage type.
		global::Garage garage = Levels.Add<global::Garage>("Garage");
		garage.scoreText = Levels.Add<Text>("ScoreText");
		garage.highScoreText = Levels.Add<Text>("HighScoreText");
	}
	/// <summary>
	/// The new object registers itself with the engine; setting the parent keeps the world
	/// position, so a child starts at the origin, not at its parent's place.
	/// </summary>
	private static GameObject Make(string name, Transform parent)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.parent = parent;
		return gameObject;
	}
	private static T Add<T>(string name, Transform parent = null) where T: Component, new()
	{
		return Levels.Make(name, parent).AddComponent<T>();
	}
	/// <summary>
	/// A blank asset that has only its name set.
	/// </summary>
	private static T Named<T>(string name) where T: Object, new()
	{
		return new T { name = name };
	}
	private static Transform Point(float x, float z)
	{
		// Each such object is named Point and sits at the root with y = 0.
		Transform point = Levels.Make("Point", null).transform;
		point.position = new Vector3(x, 0f, z);
		return point;
	}
}
