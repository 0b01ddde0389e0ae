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
	
	
	
	public virtual void Shoot(int i, object x, object z, int direction)
	{
		// i is a 1-based slot; the face currently in that slot picks the colour and material.
		int num = RuntimeServices.UnboxInt32(GameObject.Find("Cube").GetComponent<Rotation>().currentRotation[i - 1]);
		GameObject gameObject = new GameObject("Laser", typeof(CapsuleCollider), typeof(MeshFilter), typeof(MeshRenderer), typeof(Rigidbody), typeof(Light));
		// Face ids run 1 to 6, so subtract 1 for the six-entry colour table.
		Vector4 val = (Vector4)colours[num - 1];
		gameObject.GetComponent<CapsuleCollider>().height = 1.5f;
		gameObject.GetComponent<CapsuleCollider>().radius = 0.05f;
		gameObject.GetComponent<CapsuleCollider>().direction = 1;
		// A trigger collider with gravity off: the laser flies at constant velocity and reports
		// overlaps through BulletKill and EnemyController without being pushed.
		gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
		gameObject.transform.position = GameObject.Find("Player").transform.position;
		gameObject.GetComponent<Rigidbody>().useGravity = false;
		gameObject.GetComponent<Light>().color = val;
		gameObject.GetComponent<Light>().type = LightType.Point;
		gameObject.GetComponent<Light>().intensity = 1f;
		gameObject.GetComponent<Light>().range = 20f;
		gameObject.GetComponent<MeshFilter>().mesh = mesh;
		// Material name is "Materials/Laser" followed by the face id, e.g. Materials/Laser3.
		gameObject.GetComponent<MeshRenderer>().material = (Material)Resources.Load(RuntimeServices.op_Addition("Materials/Laser", num.ToString()));
		gameObject.GetComponent<Rigidbody>().velocity = new Vector3(RuntimeServices.UnboxSingle(x), 0f, RuntimeServices.UnboxSingle(z));
		gameObject.AddComponent(typeof(BulletKill));
		// direction 1 turns the capsule 90 degrees about y for the forward and back shots; 0
		// leaves it unturned.
		gameObject.transform.Rotate(0f, 90 * direction, 0f);
	}

	public virtual void Main()
	{
	}
}
