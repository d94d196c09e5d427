/*
 * Loads Level1 and drives the player into people, plants, trees and the big enemy, then reads
 * GameManager, EnemySpawn and WantedLevel after each contact. Host.Drive steers frame by frame
 * toward a target until a condition holds, so most checks here are written as that stop condition.
 * A hit raises breakDown, which picks the wanted-star sprite, and the fifth hit calls cops and the
 * siren while the fourth does not. People come from EnemySpawn at its spawn points on a timer, up
 * to maxPesonsInScene, and chasing, fleeing and wandering all work by setting a NavMeshAgent's
 * destination and speed.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests
{
	private static GameObject Person()
	{
		Host.Load("Level1");
		Engine.Frame(Program.Step);
		return GameObject.FindGameObjectWithTag("SmallSpore");
	}
	/// <summary>
	/// Drives into the person and returns the log of the run.
	/// </summary>
	private static string RunOver(GameObject person)
	{
		// The count is recorded before driving, so the stop condition fires on the hit that raises
		// it.
		int hits = GameManager.Instance.accidentCount;
		return Host.Log(() => Host.Drive(person.transform, () => GameManager.Instance.accidentCount > hits));
	}
	[Fact]
	public void RunningOverPersonFeedsCountsAndRagdolls()
	{
		GameObject person = WorldTests.Person();
		GameManager game = GameManager.Instance;
		game.fullness = 50f;
		float before = 0f;
		Host.Drive(person.transform, () =>
		{
			if (game.accidentCount > 0)
			{
				return true;
			}
			// Saved only on frames before the hit, so before holds the fullness from the frame
			// just before impact.
			before = game.fullness;
			return false;
		});
		// The hit adds 10 and that frame's hunger drain takes off 4 * Step, so a before of 49
		// becomes 59 - 4 * Step.
		Assert.Equal(before + 10f - 4f * Program.Step, game.fullness, 3);
		Assert.Equal(1, game.breakDown);
		Assert.Equal(1, game.accidentCount);
		// Every rigidbody under child 0 stops being kinematic, so the body falls as a ragdoll.
		Assert.All(person.transform.GetChild(0).GetComponentsInChildren<Rigidbody>(), body => Assert.False(body.isKinematic));
		Assert.False(person.GetComponent<SphereCollider>().enabled);
		Assert.False(person.GetComponent<NavMeshAgent>().enabled || person.GetComponent<NavAI>().enabled || person.GetComponent<SmallSpore>().enabled || person.GetComponent<Animator>().enabled);
		Assert.Equal(GameObject.FindGameObjectsWithTag("SmallSpore"), EnemySpawn.Instance.personsInScene);
		// The body stays until about 5 seconds after the hit and is gone by 5.1.
		Host.Run(4.9f);
		Assert.Contains(person, GameObject.FindGameObjectsWithTag("SmallSpore"));
		Host.Run(0.2f);
		Assert.DoesNotContain(person, GameObject.FindGameObjectsWithTag("SmallSpore"));
	}
	[Fact]
	public void PersonHitByCopCannotBeRunOver()
	{
		GameObject person = WorldTests.Person();
		EnemySpawn.Instance.CopsSpawn();
		Engine.Frame(Program.Step);
		GameObject.FindGameObjectWithTag("Cop").transform.position = person.transform.position;
		// A cop overlapping the person logs this message and disables the person's collider within
		// one frame.
		Assert.Contains("Cops kill people", Host.Log(() => Engine.Frame(Program.Step)));
		Assert.False(person.GetComponent<SphereCollider>().enabled);
		Host.Drive(person.transform, () => Vector3.Distance(person.transform.position, GameObject.FindGameObjectWithTag("Player").transform.position) < 0.5f);
		// Reaching within 0.5 of that person leaves SmallSpore enabled, unlike a run-over.
		Assert.True(person.GetComponent<SmallSpore>().enabled);
	}
	[Fact]
	public void FifthHitRaisesStarsCallsCopsAndSiren()
	{
		GameObject person = WorldTests.Person();
		GameManager.Instance.breakDown = 4;
		string log = WorldTests.RunOver(person);
		// Five hits select star sprite 1, spawn one cop and play one of the cops1 to cops4 clips.
		Assert.Same(WantedLevel.Instance.starsSprites[1], WantedLevel.Instance.stars.sprite);
		Assert.Matches("PlayOneShot cops[1-4]", log);
		Assert.Single(GameObject.FindGameObjectsWithTag("Cop"));
		Assert.True(GameManager.Instance.sirenGO.activeSelf);
	}
	[Fact]
	public void FourthHitCallsNoCops()
	{
		GameObject person = WorldTests.Person();
		GameManager.Instance.breakDown = 3;
		WorldTests.RunOver(person);
		// Four hits keep sprite 0 and call no cops.
		Assert.Same(WantedLevel.Instance.starsSprites[0], WantedLevel.Instance.stars.sprite);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Cop"));
		Assert.False(GameManager.Instance.sirenGO.activeSelf);
	}
	[Fact]
	public void BreakDownCapsAtThirtyAndStarsStartFromHitsCounted()
	{
		Host.Load("Level1 after 12 hits");
		// A scene saved at 12 hits shows sprite 2 from its first frame.
		Assert.Same(WantedLevel.Instance.starsSprites[2], WantedLevel.Instance.stars.sprite);
		GameManager.Instance.breakDown = 31;
		Engine.Frame(Program.Step);
		// A value above 30 is clamped back to 30 on the next frame.
		Assert.Equal(30, GameManager.Instance.breakDown);
	}
	[Fact]
	public void PeopleSpawnAtSpawnPointsEverySpawnTimeUpToLimit()
	{
		Host.Load("Level1");
		GameObject first = GameObject.FindGameObjectWithTag("SmallSpore");
		Assert.Contains(first.transform.position, EnemySpawn.Instance.spawnPoints.Select(point => point.position));
		Host.Run(1.9f);
		// At 1.9 seconds only the first person exists, and by 2.1 a second one has spawned.
		Assert.Single(GameObject.FindGameObjectsWithTag("SmallSpore"));
		Host.Run(0.2f);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("SmallSpore").Length);
		EnemySpawn.Instance.maxPesonsInScene = 2;
		Host.Run(4f);
		// With the limit set to 2, four more seconds add nobody.
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("SmallSpore").Length);
	}
	[Fact]
	public void BigSporeHurtsOnContactAndEnemyChasesNearPlayer()
	{
		Host.Load("Level1");
		GameManager game = GameManager.Instance;
		EnemyAI enemy = UnityEngine.Object.FindObjectOfType<EnemyAI>();
		NavMeshAgent agent = enemy.GetComponent<NavMeshAgent>();
		Host.Run(0.98f);
		Assert.NotEqual(enemy.normalSpeed, agent.speed);
		Engine.Frame(Program.Step);
		// The agent switches to normalSpeed at about one second, and its destination lies within
		// 40 of the origin on both x and z.
		Assert.Equal(enemy.normalSpeed, agent.speed);
		Assert.InRange(Math.Max(Math.Abs(agent.destination.x), Math.Abs(agent.destination.z)), 0f, 40f);
		Host.Drive(enemy.transform, () => game.health < 100f);
		// Contact costs 25 health, and the bar shows health / 100.
		Assert.Equal(75f, game.health);
		Assert.Equal(0.75f, game.healthBar.size);
		// The hit particles appear at hitPoint.
		Assert.Equal(game.hitPoint.transform.position, UnityEngine.Object.FindObjectOfType<ParticleSystem>().transform.position);
		Host.Run(1.02f);
		Assert.Equal(enemy.followSpeed, agent.speed);
		// About a second after contact, the enemy chases toward hitPoint at followSpeed.
		Assert.Equal(game.hitPoint.transform.position, agent.destination);
	}
	[Fact]
	public void PersonFleesFromNearPlayer()
	{
		GameObject person = WorldTests.Person();
		Transform player = GameObject.FindGameObjectWithTag("Player").transform;
		NavAI navAI = person.GetComponent<NavAI>();
		Host.Drive(person.transform, () => Vector3.Distance(person.transform.position, player.position) <= navAI.escapeDistance);
		NavMeshAgent agent = person.GetComponent<NavMeshAgent>();
		// The flee point is the person's position plus twice the offset from the player, so a
		// person at (0,0,0) with the player at (1,0,0) flees to (-2,0,0).
		Vector3 away = person.transform.position + (person.transform.position - player.position) * 2f;
		Assert.Equal(0f, Vector3.Distance(away, agent.destination), 3);
		// Speed switches to esacpeSpeed while fleeing.
		Assert.Equal(navAI.esacpeSpeed, agent.speed);
	}
	[Fact]
	public void PlantWandersToNewPointOnArrival()
	{
		Host.Load("Level1");
		PlantAI plant = UnityEngine.Object.FindObjectOfType<PlantAI>();
		NavMeshAgent agent = plant.GetComponent<NavMeshAgent>();
		plant.normalSpeed = 100f;
		// The player is moved far off so it does not disturb the plant's wandering.
		GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(0f, 0f, 100f);
		Vector3 first = agent.destination;
		Assert.Equal(0f, first.y);
		Assert.InRange(Math.Max(Math.Abs(first.x), Math.Abs(first.z)), 0f, 40f);
		// Frames run until the destination's x changes, for at most 100 frames.
		for (int i = 0; i < 100 && agent.destination.x == first.x; i++)
		{
			Engine.Frame(Program.Step);
		}
		// A new point is picked only once the plant is within 3 of the old one.
		Assert.InRange(Vector3.Distance(first, plant.transform.position), 0f, 3f);
		Assert.NotEqual(first.x, agent.destination.x);
		Assert.Equal(100f, agent.speed);
	}
	[Theory]
	[InlineData(50f)]
	[InlineData(95f)]
	public void EatingPlantFeedsUpToHundred(float fullness)
	{
		Host.Load("Level1");
		GameManager game = GameManager.Instance;
		Plant plant = UnityEngine.Object.FindObjectOfType<Plant>();
		game.fullness = fullness;
		float before = 0f;
		string log = Host.Log(() => Host.Drive(plant.transform, () =>
		{
			if (UnityEngine.Object.FindObjectOfType<Plant>() == null)
			{
				return true;
			}
			before = game.fullness;
			return false;
		}));
		// The gain is 10 minus that frame's drain, capped at 100, so from 95 the result is min(105
		// - 4 * Step, 100) = 100 for any Step under 1.25.
		Assert.Equal(Math.Min(before + 10f - 4f * Program.Step, 100f), game.fullness, 3);
		Assert.Contains("PlayOneShot eat", log);
	}
	[Fact]
	public void KnockedTreeFallsAndGoes()
	{
		Host.Load("Level1");
		Tree tree = UnityEngine.Object.FindObjectOfType<Tree>();
		// A knocked tree disables its BoxCollider, which is used as the stop condition.
		Host.Drive(tree.transform, () => !tree.GetComponent<BoxCollider>().enabled);
		Assert.All(tree.GetComponentsInChildren<Rigidbody>(), body => Assert.False(body.isKinematic));
		Assert.True(SoundManager.Instance.tree.isPlaying);
		// The tree is removed within about 5 seconds of falling.
		Host.Run(5.02f);
		Assert.Null(UnityEngine.Object.FindObjectOfType<Tree>());
	}
}
