// Stand-in for the Realistic Car Controller asset: the steering settings and the car's engine sound
// that these scripts touch. The car's physics is not rebuilt.
using UnityEngine;

public class RCC_Settings {
	public static RCC_Settings Instance { get; } = new RCC_Settings();
	public bool useSteeringWheelForSteering;
	public bool useAccelerometerForSteering;
}

public class RCC_CarControllerV3 : MonoBehaviour {
	public AudioSource engineSoundOn;
}
