/*
 * Tracks which numbered face sits in each of six cube slots and turns the cube on arrow moves.
 * Each move applies one of four 6x6 permutation matrices to both currentRotation and the player's
 * Ammo cooldowns through VectorMultiplication, then animates and snaps the transform 90 degrees.
 * Start must run before Rotate, since it creates currentRotation and finds the Animator.
 */
using System;
using UnityScript.Lang;
using System.Collections.Generic;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using Array = UnityScript.Lang.Array;
[System.Serializable]
public class Rotation : MonoBehaviour
{
	/// <summary>
	/// Each row has a single 1, so output slot i takes the input entry at that column; up maps 1..6
	/// to 6,2,1,4,3,5, and down reverses it.
	/// </summary>
	public Array rotateUp = new Array(new object[6]
	{
		new int[6] { 0, 0, 0, 0, 0, 1 },
		new int[6] { 0, 1, 0, 0, 0, 0 },
		new int[6] { 1, 0, 0, 0, 0, 0 },
		new int[6] { 0, 0, 0, 1, 0, 0 },
		new int[6] { 0, 0, 1, 0, 0, 0 },
		new int[6] { 0, 0, 0, 0, 1, 0 }
	});

	public Array rotateDown = new Array(new object[6]
	{
		new int[6] { 0, 0, 1, 0, 0, 0 },
		new int[6] { 0, 1, 0, 0, 0, 0 },
		new int[6] { 0, 0, 0, 0, 1, 0 },
		new int[6] { 0, 0, 0, 1, 0, 0 },
		new int[6] { 0, 0, 0, 0, 0, 1 },
		new int[6] { 1, 0, 0, 0, 0, 0 }
	});

	/// <summary>
	/// Right turns 1..6 into 1,3,4,6,5,2 and left undoes it, so opposite moves cancel.
	/// </summary>
	public Array rotateRight = new Array(new object[6]
	{
		new int[6] { 1, 0, 0, 0, 0, 0 },
		new int[6] { 0, 0, 1, 0, 0, 0 },
		new int[6] { 0, 0, 0, 1, 0, 0 },
		new int[6] { 0, 0, 0, 0, 0, 1 },
		new int[6] { 0, 0, 0, 0, 1, 0 },
		new int[6] { 0, 1, 0, 0, 0, 0 }
	});

	public Array rotateLeft = new Array(new object[6]
	{
		new int[6] { 1, 0, 0, 0, 0, 0 },
		new int[6] { 0, 0, 0, 0, 0, 1 },
		new int[6] { 0, 1, 0, 0, 0, 0 },
		new int[6] { 0, 0, 1, 0, 0, 0 },
		new int[6] { 0, 0, 0, 0, 1, 0 },
		new int[6] { 0, 0, 0, 1, 0, 0 }
	});

	public Array currentRotation;

	public Array rotToPerform;

	public Animator anim;
	
	
	
	
	public void Start()
	{
		// Slot i starts holding face i+1, the identity arrangement.
		currentRotation = new Array(new object[6] { 1, 2, 3, 4, 5, 6 });
		anim = (Animator)GetComponent("Animator");
	}
	
	

	public void Update()
	{
	}
	
	
	
	/// <summary>
	/// The permutations happen as soon as the coroutine starts, and the transform turns only after
	/// the 0.6 second animation, so face data changes before the visible turn. Any other direction
	/// string does nothing.
	/// </summary>
	public virtual IEnumerator Rotate(object direction)
	{
		if (RuntimeServices.EqualityOperator(direction, "right"))
		{
			rotToPerform = rotateRight;
			currentRotation = VectorMultiplication(currentRotation, rotToPerform);
			GameObject.Find("Player").GetComponent<Movement>().Ammo = VectorMultiplication(GameObject.Find("Player").GetComponent<Movement>().Ammo, rotToPerform);
			anim.Play("cube_rotate_right");
			yield return new WaitForSeconds(0.6f);
			anim.Play("cube_idle");
			// World-space turns are +90 about Z for right, -90 about Z for left, -90 about X for
			// up and +90 about X for down.
			transform.Rotate(0f, 0f, 90f, Space.World);
		}
		else if (RuntimeServices.EqualityOperator(direction, "left"))
		{
			rotToPerform = rotateLeft;
			currentRotation = VectorMultiplication(currentRotation, rotToPerform);
			GameObject.Find("Player").GetComponent<Movement>().Ammo = VectorMultiplication(GameObject.Find("Player").GetComponent<Movement>().Ammo, rotToPerform);
			anim.Play("cube_rotate_left");
			yield return new WaitForSeconds(0.6f);
			anim.Play("cube_idle");
			transform.Rotate(0f, 0f, -90f, Space.World);
		}
		else if (RuntimeServices.EqualityOperator(direction, "up"))
		{
			rotToPerform = rotateUp;
			currentRotation = VectorMultiplication(currentRotation, rotToPerform);
			GameObject.Find("Player").GetComponent<Movement>().Ammo = VectorMultiplication(GameObject.Find("Player").GetComponent<Movement>().Ammo, rotToPerform);
			anim.Play("cube_rotate_up");
			yield return new WaitForSeconds(0.6f);
			anim.Play("cube_idle");
			transform.Rotate(-90f, 0f, 0f, Space.World);
		}
		else if (RuntimeServices.EqualityOperator(direction, "down"))
		{
			rotToPerform = rotateDown;
			currentRotation = VectorMultiplication(currentRotation, rotToPerform);
			GameObject.Find("Player").GetComponent<Movement>().Ammo = VectorMultiplication(GameObject.Find("Player").GetComponent<Movement>().Ammo, rotToPerform);
			anim.Play("cube_rotate_down");
			yield return new WaitForSeconds(0.6f);
			anim.Play("cube_idle");
			transform.Rotate(90f, 0f, 0f, Space.World);
		}
	}

	/// <summary>
	/// Computes result[i] as the sum over j of vector[j] times row i, column j, which applies the
	/// matrix to a column vector; entries are unboxed as ints.
	/// </summary>
	public virtual Array VectorMultiplication(Array vector, Array RotToPerform)
	{
		Array result = new int[6];
		int sum = default(int);
		{
			IEnumerator rowEnumerator = UnityRuntimeServices.GetEnumerator(Boo.Lang.Builtins.range(0, 6));
			while (rowEnumerator.MoveNext())
			{
				int i = RuntimeServices.UnboxInt32(rowEnumerator.Current);
				// Reset for each output row, since sum lives outside the loop.
				sum = 0;
				object row = RotToPerform[i];
				// Rows are stored as int[], so they are coerced to Array before indexing.
				if (!(row is Array))
				{
					row = RuntimeServices.Coerce(row, typeof(Array));
				}
				Array rowArray = (Array)row;
				UnityRuntimeServices.Update(rowEnumerator, i);
				IEnumerator columnEnumerator = UnityRuntimeServices.GetEnumerator(Boo.Lang.Builtins.range(0, 6));
				while (columnEnumerator.MoveNext())
				{
					int j = RuntimeServices.UnboxInt32(columnEnumerator.Current);
					int entry = RuntimeServices.UnboxInt32(vector[j]);
					UnityRuntimeServices.Update(columnEnumerator, j);
					int weight = RuntimeServices.UnboxInt32(rowArray[j]);
					UnityRuntimeServices.Update(columnEnumerator, j);
					sum += entry * weight;
				}
				result[i] = sum;
				UnityRuntimeServices.Update(rowEnumerator, i);
			}
			return result;
		}
	}
	
	
	
	public void Main()
	{
	}
}
