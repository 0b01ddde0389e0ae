/*
 * Destroys its object on the first trigger entry after its first trigger exit, so a collider it
 * starts inside is ignored.
 */
using System;
using UnityScript.Lang;
using Boo.Lang;
using UnityEngine;
[System.Serializable]
public class BulletKill : MonoBehaviour
{
	public bool insidePlayer = true;

	
	
	
	public void Start()
	{
	}
	
	
	
	public void OnTriggerEnter(Collider other)
	{
		if (!insidePlayer)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}
	
	
	
	public void OnTriggerExit(Collider other)
	{
		insidePlayer = false;
	}
	
	
	
	public void Main()
	{
	}
}
