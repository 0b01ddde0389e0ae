/*
 * Drives the game scripts through the example host and checks what one frame of input does. Each
 * test loads a fresh scene with the enemy at the given spot and the player at the origin, sends
 * key presses through Host.Frame, then reads back positions, lasers, cube faces and ammo. The
 * static helpers look objects up by name in that shared scene, so a test must call Host.Load
 * before using them. Face orders and ammo are compared as comma-joined strings.
 */
using System.Collections;
using UnityEngine;
using Xunit;

/// <summary>
/// The jobs of the game scripts, run through the example's host. One class, since the scene is shared.
/// </summary>
public class GameTests
{
	static Vector3 Position(string name)
	{
		return GameObject.Find(name).transform.position;
	}

	static GameObject[] Lasers()
	{
		// Matches the exact name, so an empty array means every laser has been destroyed.
		return GameObject.live.FindAll(gameObject => gameObject.name == "Laser").ToArray();
	}

	static Rotation Cube()
	{
		return GameObject.Find("Cube").GetComponent<Rotation>();
	}

	static string Ammo()
	{
		// Ammo holds one entry per face slot, which is why a reload shows up as a single changed
		// number.
		return GameObject.Find("Player").GetComponent<Movement>().Ammo.Join(",");
	}

	/// <summary>
	/// Each arrow key and the square next to the origin that it steps to.
	/// </summary>
	public static TheoryData<string, int, int> KeysAndTheSquareEachStepsTo = new TheoryData<string, int, int>
	{
		{ "left", -1, 0 },
		{ "right", 1, 0 },
		{ "up", 0, 1 },
		{ "down", 0, -1 }
	};

	[Theory]
	[MemberData(nameof(KeysAndTheSquareEachStepsTo))]
	public void AnArrowKeyStepsThePlayerOneSquareThatWayEvenWithTheEnemyGone(string key, int x, int z)
	{
		// The enemy starts far off and is destroyed before the frame, so the step must work
		// without it.
		Host.Load(new Vector3(10, 0, 10));
		Object.Destroy(GameObject.Find("Enemy"));
		Host.Frame(key);
		Assert.Equal(new Vector3(x, 0, z), Position("Player"));
	}

	[Theory]
	[InlineData("left", 50, 0, 2, 0, 1, 0)]
	[InlineData("right", -50, 0, 4, 1, 1, 0)]
	[InlineData("up", 0, -50, 1, 1, 0, 0)]
	[InlineData("down", 0, 50, 5, 1, 0, 1)]
	public void AStepFiresOneLaserTheOppositeWayInTheColourAndMaterialOfTheFaceInThatSlot(string key, int x, int z, int face, int r, int g, int b)
	{
		Host.Load(new Vector3(10, 0, 10));
		Host.Frame(key);
		GameObject laser = Assert.Single(Lasers());
		// The speed is 50 against the key, so a left step fires along +x.
		Assert.Equal(new Vector3(x, 0, z), laser.GetComponent<Rigidbody>().velocity);
		Assert.Equal(new Color { r = r, g = g, b = b, a = 1 }, laser.GetComponent<Light>().color);
		Assert.Equal("Laser" + face, laser.GetComponent<MeshRenderer>().material.name);
	}

	[Fact]
	public void AStepRollsTheFacesAtOnceAndTurnsTheCubeAfterItsAnimation()
	{
		Host.Load(new Vector3(10, 0, 10));
		Host.Frame("left");
		// The faces are already permuted after one frame, while the animation has returned to idle
		// and the cube shows a 90 degree turn about z.
		Assert.Equal("1,3,4,6,5,2", Cube().currentRotation.Join(","));
		Assert.Equal("cube_idle", Cube().anim.state);
		Assert.Equal(new Vector3(0, 0, 90), Cube().transform.eulerAngles);
	}

	[Fact]
	public void TheFiredSideReloadsWithItsFaceAndBlocksItsKeyUntilReloaded()
	{
		Host.Load(new Vector3(10, 0, 10));
		// Left moves the player to (-1,0,0) and right brings it back, so the second left is
		// refused while its side is still unloaded: the player stays at the origin and only two
		// lasers exist.
		Host.Frame("left");
		Assert.Equal("0,0,0,0,0,3", Ammo());
		Host.Frame("right");
		Assert.Equal("0,2,0,0,0,3", Ammo());
		Host.Frame("left");
		Assert.Equal("0,2,0,0,0,3", Ammo());
		Assert.Equal(new Vector3(0, 0, 0), Position("Player"));
		Assert.Equal(2, Lasers().Length);
	}

	[Fact]
	public void TheEnemyStepsTowardThePlayerAlongTheLargerOffsetAndAlongXOnATie()
	{
		Host.Load(new Vector3(2, 0, 3));
		// The player goes to (-1,0,0), an offset of (-3,-3) from the enemy; on that tie the enemy
		// moves along x to (1,0,3). After down, the offset is (-2,-4), so it moves along z to
		// (1,0,2).
		Host.Frame("left");
		Assert.Equal(new Vector3(1, 0, 3), Position("Enemy"));
		Host.Frame("down");
		Assert.Equal(new Vector3(1, 0, 2), Position("Enemy"));
	}

	[Fact]
	public void ALaserThatReachesTheEnemyDestroysItAndIsDestroyed()
	{
		Host.Load(new Vector3(3, 0, 0));
		// The enemy is three squares right, in the path of the laser fired rightward.
		Host.Frame("left");
		Assert.Null(GameObject.Find("Enemy"));
		Assert.Empty(Lasers());
	}

	[Fact]
	public void TheEnemySteppingOntoThePlayerDestroysIt()
	{
		Host.Load(new Vector3(2, 0, 0));
		// The player steps to (1,0,0) and the enemy at (2,0,0) steps onto it.
		Host.Frame("right");
		Assert.Null(GameObject.Find("Player"));
	}

	[Fact]
	public void ALaserSurvivesThePlayerItStartsInAndDiesInTheNextColliderItEnters()
	{
		Host.Load(new Vector3(0, 0, 10));
		Host.Frame("left");
		Assert.Single(Lasers());
		Host.Load(new Vector3(0, 0, 10));
		// The wall has only a collider and sits in the laser's path.
		new GameObject("Wall", typeof(Collider)).transform.position = new Vector3(5, 0, 0);
		Host.Frame("left");
		Assert.Empty(Lasers());
	}

	[Theory]
	[MemberData(nameof(KeysAndTheSquareEachStepsTo))]
	public void AStepTowardAColliderWithinOneUnitIsRefused(string key, int x, int z)
	{
		// The enemy sits on the very square the key leads to, so nothing follows: no move, no
		// laser, no roll.
		Host.Load(new Vector3(x, 0, z));
		Host.Frame(key);
		Assert.Equal(new Vector3(0, 0, 0), Position("Player"));
		Assert.Equal(new Vector3(x, 0, z), Position("Enemy"));
		Assert.Empty(Lasers());
		Assert.Equal("1,2,3,4,5,6", Cube().currentRotation.Join(","));
	}

	[Fact]
	public void RotateRightThenLeftPermutesTheFacesAndBack()
	{
		Host.Load(new Vector3(10, 0, 10));
		// rotateRight turns 1,2,3,4,5,6 into 1,3,4,6,5,2, the same order a left step gives, and
		// rotateLeft restores it.
		UnityScript.Lang.Array faces = Cube().VectorMultiplication(Cube().currentRotation, Cube().rotateRight);
		Assert.Equal("1,3,4,6,5,2", faces.Join(","));
		Assert.Equal("1,2,3,4,5,6", Cube().VectorMultiplication(faces, Cube().rotateLeft).Join(","));
	}

	[Fact]
	public void RotateWithAnUnknownDirectionChangesNothing()
	{
		Host.Load(new Vector3(10, 0, 10));
		IEnumerator routine = Cube().Rotate("sideways");
		// An unknown direction ends the coroutine on its first MoveNext, before it touches the
		// faces or the animation.
		Assert.False(routine.MoveNext());
		Assert.Equal("1,2,3,4,5,6", Cube().currentRotation.Join(","));
		Assert.Null(Cube().anim.state);
	}
}
