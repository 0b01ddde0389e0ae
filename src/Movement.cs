/*
 * Turns each arrow key press into one player turn: step one unit if no collider lies within a
 * unit, fire a laser backwards from the matching slot, start the cube rotation, let the enemy
 * move, then tick down every cooldown. Ammo holds six per-slot cooldowns, zero meaning ready, and
 * Rotation permutes it with the cube so the cooldowns follow their faces.
 */
using UnityScript.Lang;
using System;
using System.Collections.Generic;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using Array = UnityScript.Lang.Array;
[System.Serializable]
public class Movement : MonoBehaviour
{
	public Array Ammo = new Array(new object[6] { 0, 0, 0, 0, 0, 0 });

	public int NumberOfReloadMoves = 4;
	
	
	
	public void Start()
	{
	}
	
	

	public void Update()
	{
		// Slot indices are zero-based here but one-based in Shoot, so Ammo[1] guards slot 2.
		if (Input.GetKeyDown("left") && !Physics.Raycast(transform.position, Vector3.left, 1f) && RuntimeServices.EqualityOperator(Ammo[1], 0))
		{
			transform.position += Vector3.left;
			((LaserShooter)gameObject.GetComponent(typeof(LaserShooter))).Shoot(2, 50, 0, 0);
			// Set before the coroutine starts, so Rotate's synchronous first step permutes this
			// cooldown too (rotating right moves it from index 1 to index 5). Reload then drops it
			// to 3 with the default 4, so it is ready after three more moves.
			Ammo[1] = NumberOfReloadMoves;
			StartCoroutine(GameObject.Find("Cube").GetComponent<Rotation>().Rotate("right"));
			if (GameObject.Find("Enemy") != null)
			{
				GameObject.Find("Enemy").GetComponent<EnemyController>().TakeTurn();
			}
			Reload();
		}
		if (Input.GetKeyDown("right") && !Physics.Raycast(transform.position, Vector3.right, 1f) && RuntimeServices.EqualityOperator(Ammo[3], 0))
		{
			transform.position += Vector3.right;
			((LaserShooter)gameObject.GetComponent(typeof(LaserShooter))).Shoot(4, -50, 0, 0);
			Ammo[3] = NumberOfReloadMoves;
			StartCoroutine(GameObject.Find("Cube").GetComponent<Rotation>().Rotate("left"));
			if (GameObject.Find("Enemy") != null)
			{
				GameObject.Find("Enemy").GetComponent<EnemyController>().TakeTurn();
			}
			Reload();
		}
		if (Input.GetKeyDown("up") && !Physics.Raycast(transform.position, Vector3.forward, 1f) && RuntimeServices.EqualityOperator(Ammo[0], 0))
		{
			transform.position += Vector3.forward;
			((LaserShooter)gameObject.GetComponent(typeof(LaserShooter))).Shoot(1, 0, -50, 1);
			Ammo[0] = NumberOfReloadMoves;
			StartCoroutine(GameObject.Find("Cube").GetComponent<Rotation>().Rotate("down"));
			if (GameObject.Find("Enemy") != null)
			{
				GameObject.Find("Enemy").GetComponent<EnemyController>().TakeTurn();
			}
			Reload();
		}
		if (Input.GetKeyDown("down") && !Physics.Raycast(transform.position, Vector3.back, 1f) && RuntimeServices.EqualityOperator(Ammo[4], 0))
		{
			transform.position += Vector3.back;
			((LaserShooter)gameObject.GetComponent(typeof(LaserShooter))).Shoot(5, 0, 50, 1);
			Ammo[4] = NumberOfReloadMoves;
			StartCoroutine(GameObject.Find("Cube").GetComponent<Rotation>().Rotate("up"));
			if (GameObject.Find("Enemy") != null)
			{
				GameObject.Find("Enemy").GetComponent<EnemyController>().TakeTurn();
			}
			Reload();
		}
	}
	
	
	
	/// <summary>
	/// Decrements each positive cooldown by one and leaves zeros at zero, so a counter never goes
	/// negative.
	/// </summary>
	public virtual void Reload()
	{
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(Boo.Lang.Builtins.range(0, 6));
		while (enumerator.MoveNext())
		{
			int slot = RuntimeServices.UnboxInt32(enumerator.Current);
			int count = RuntimeServices.UnboxInt32(Ammo[slot]);
			UnityRuntimeServices.Update(enumerator, slot);
			if (count > 0)
			{
				count--;
			}
			Ammo[slot] = count;
			UnityRuntimeServices.Update(enumerator, slot);
		}
	}
	
	
	
	public void Main()
	{
	}
}
