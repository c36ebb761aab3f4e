/*
 * Switches the referenced MinimalSensorCamera component on or off through its enabled flag.
 */
using UnityEngine;

public class GyroEnableDisable : MonoBehaviour {
	
	public MinimalSensorCamera gyro;
	
	void Start () 
	{
	}

	void Update () 
	{
		
	}

	public void EnableGyro()
	{
		gyro.enabled = true;
	}

	void DisableGyro()
	{
		gyro.enabled = false;
	}
}
