using UnityEngine;

/// <summary>
/// Added to the player's car for a race and enabled at green when mobile control is on: while
/// enabled it steers the car by the device's sideways tilt.
/// </summary>
public class scriptAcceleroMeter : MonoBehaviour
{
	void Awake()
	{
		enabled = false;
	}

	void FixedUpdate()
	{
		GetComponent<VehicleParent>().SetSteer(Input.acceleration.x);
	}
}
