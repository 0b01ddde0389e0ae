/*
 * Moves an enemy one grid step toward the player each turn and handles its trigger contacts: an
 * object named Laser costs one health and is destroyed, and touching the object named Player
 * destroys the player.
 */
using System;
using UnityScript.Lang;
using Boo.Lang;
using UnityEngine;
[System.Serializable]
public class EnemyController : MonoBehaviour
{
	public Vector3 currentPosition;

	public int health;

	public Mesh mesh;
	
	
	
	
	public void Start()
	{
		health = 1;
		mesh = Resources.Load("Assets/Enemy") as Mesh;
	}
	
	

	public void Update()
	{
		currentPosition = transform.position;
	}
	
	
	
	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "Laser")
		{
			health--;
			UnityEngine.Object.Destroy(other.gameObject);
			if (health == 0)
			{
				UnityEngine.Object.Destroy(gameObject);
			}
		}
		if (other.gameObject.name == "Player")
		{
			UnityEngine.Object.Destroy(other.gameObject);
		}
	}
	
	
	
	/// <summary>
	/// Steps one unit along the larger axis of the offset (enemy minus player, using the position
	/// cached in Update), x winning ties, toward the player; e.g. enemy (3,0,1) and player at the
	/// origin give offset (3,0,1), so it moves left to (2,0,1).
	/// </summary>
	public virtual void TakeTurn()
	{
		Vector3 playerPosition = GameObject.Find("Player").transform.position;
		Vector3 offset = DirectionVector(currentPosition, playerPosition);
		if (!(Mathf.Abs(offset.x) < Mathf.Abs(offset.z)))
		{
			if (!(offset.x >= 0))
			{
				transform.position = transform.position + Vector3.right;
			}
			if (!(offset.x <= 0))
			{
				transform.position = transform.position + Vector3.left;
			}
		}
		if (!(Mathf.Abs(offset.z) <= Mathf.Abs(offset.x)))
		{
			if (!(offset.z >= 0))
			{
				transform.position = transform.position + Vector3.forward;
			}
			if (!(offset.z <= 0))
			{
				transform.position = transform.position + Vector3.back;
			}
		}
	}
	
	
	
	public virtual Vector3 DirectionVector(Vector3 target, Vector3 origin)
	{
		return target - origin;
	}
	
	
	
	public void Main()
	{
	}
}
