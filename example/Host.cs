// Does the engine's part for the game scripts: lays out the scene, runs a frame for each typed
// arrow key (left, right, up or down; any other line is a frame with no key), prints what happened.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Host
{
	static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

	public static void Load(Vector3 enemyStart)
	{
		GameObject.live.Clear();
		MonoBehaviour.waiting.Clear();
		started.Clear();
		new GameObject("Player", typeof(Collider), typeof(Movement), typeof(LaserShooter));
		new GameObject("Cube", typeof(Animator), typeof(Rotation));
		GameObject enemy = new GameObject("Enemy", typeof(Collider), typeof(EnemyController));
		enemy.GetComponent<Collider>().isTrigger = true;
		enemy.transform.position = enemyStart;
		Frame(null);
	}

	/// <summary>
	/// Presses the key for this frame, runs Start where it has not run and then Update, then the
	/// physics and the routines over the 0.6 s of the cube's turn.
	/// </summary>
	public static void Frame(string key)
	{
		Input.keyDown = key;
		foreach (GameObject gameObject in GameObject.live.ToArray())
		{
			foreach (MonoBehaviour behaviour in gameObject.GetComponents<MonoBehaviour>())
			{
				if (started.Add(behaviour))
				{
					behaviour.GetType().GetMethod("Start")?.Invoke(behaviour, null);
				}
			}
		}
		foreach (GameObject gameObject in GameObject.live.ToArray())
		{
			gameObject.SendMessage("Update");
		}
		Input.keyDown = null;
		for (int i = 0; i < 60; i++)
		{
			Physics.Simulate(0.01f);
		}
		MonoBehaviour.Resume(0.6f);
	}

	public static void Main()
	{
		Load(new Vector3(3, 0, 1));
		do
		{
			GameObject player = GameObject.Find("Player"), enemy = GameObject.Find("Enemy");
			Console.WriteLine(player == null ? "player caught" : "player " + player.transform.position + " ammo " + player.GetComponent<Movement>().Ammo.Join(" "));
			Console.WriteLine(enemy == null ? "enemy destroyed" : "enemy " + enemy.transform.position);
			Console.WriteLine("faces " + GameObject.Find("Cube").GetComponent<Rotation>().currentRotation.Join(" "));
			foreach (GameObject laser in GameObject.live.FindAll(gameObject => gameObject.name == "Laser"))
			{
				Console.WriteLine("laser " + laser.transform.position + " " + laser.GetComponent<Light>().color + " " + laser.GetComponent<MeshRenderer>().material.name);
			}
			string line = Console.ReadLine();
			if (line == null)
			{
				break;
			}
			Frame(line.Trim());
		}
		while (true);
	}
}
