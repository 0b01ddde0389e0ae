/*
 * Builds a laser projectile at runtime, launched from the player's position, whose colour,
 * material and light come from the cube face currently in a given slot.
 */
using System;
using UnityScript.Lang;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using Array = UnityScript.Lang.Array;
[System.Serializable]
public class LaserShooter : MonoBehaviour
{
	public Mesh mesh;

	/// <summary>
	/// Indexed by face number minus one, so face 1 is red and face 6 cyan.
	/// </summary>
	public Array colours = new Array(new object[6]
	{
		new Vector4(1f, 0f, 0f, 1f),
		new Vector4(0f, 1f, 0f, 1f),
		new Vector4(0f, 0f, 1f, 1f),
		new Vector4(1f, 1f, 0f, 1f),
		new Vector4(1f, 0f, 1f, 1f),
		new Vector4(0f, 1f, 1f, 1f)
	});
	
	
	public void Start()
	{
		mesh = (Mesh)Resources.Load("Models/bullet", typeof(Mesh));
	}
	
	

	public void Update()
	{
	}
	
	
	
	public virtual void Shoot(int slot, object x, object z, int direction)
	{
		// slot is 1-based; the face currently in that slot picks the colour and material.
		int face = RuntimeServices.UnboxInt32(GameObject.Find("Cube").GetComponent<Rotation>().currentRotation[slot - 1]);
		GameObject laser = new GameObject("Laser", typeof(CapsuleCollider), typeof(MeshFilter), typeof(MeshRenderer), typeof(Rigidbody), typeof(Light));
		Vector4 colour = (Vector4)colours[face - 1];
		laser.GetComponent<CapsuleCollider>().height = 1.5f;
		laser.GetComponent<CapsuleCollider>().radius = 0.05f;
		laser.GetComponent<CapsuleCollider>().direction = 1;
		// As a trigger the laser passes through colliders while raising OnTriggerEnter, and
		// spawning at the player lets BulletKill skip that first overlap.
		laser.GetComponent<CapsuleCollider>().isTrigger = true;
		laser.transform.position = GameObject.Find("Player").transform.position;
		laser.GetComponent<Rigidbody>().useGravity = false;
		laser.GetComponent<Light>().color = colour;
		laser.GetComponent<Light>().type = LightType.Point;
		laser.GetComponent<Light>().intensity = 1f;
		laser.GetComponent<Light>().range = 20f;
		laser.GetComponent<MeshFilter>().mesh = mesh;
		// The material name appends the face number, e.g. face 3 loads Materials/Laser3.
		laser.GetComponent<MeshRenderer>().material = (Material)Resources.Load(RuntimeServices.op_Addition("Materials/Laser", face.ToString()));
		laser.GetComponent<Rigidbody>().velocity = new Vector3(RuntimeServices.UnboxSingle(x), 0f, RuntimeServices.UnboxSingle(z));
		laser.AddComponent(typeof(BulletKill));
		// A direction of 0 leaves the laser unrotated, and 1 turns it 90 degrees about Y for
		// travel along z.
		laser.transform.Rotate(0f, 90 * direction, 0f);
	}

	public virtual void Main()
	{
	}
}
