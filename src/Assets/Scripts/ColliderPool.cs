/*
 * Defines five collider states, Normal through CaughtFall, valued 0 to 4.
 */
using System;
using UnityEngine;
using AssemblyCSharp;
[Serializable]
public enum ColliderStatus
{
	Normal,
	Spin,
	Slide,
	Climb,
	CaughtFall
}
