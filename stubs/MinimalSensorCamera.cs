// Stand-in for the camera script of a device's motion-sensor plugin, which can't be had here: a
// plain MonoBehaviour whose enabled flag GyroEnableDisable switches.
using UnityEngine;

public class MinimalSensorCamera : MonoBehaviour {
}
