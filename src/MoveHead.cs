/*
 * Each frame, turns this object to match MenuController2.OurPlayerRot.
 */
using UnityEngine;
public class MoveHead : MonoBehaviour
{
	void Update()
	{
		transform.rotation = MenuController2.OurPlayerRot;
	}
}
