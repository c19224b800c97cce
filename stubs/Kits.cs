// Stand-ins for the third-party kits the game's scripts use, not their code: the bike kit
// (BikeControl, BikeCamera), a camera shake script and the hoMove path mover. They hold the state
// that the scripts set; no physics, camera or path runs here.
using UnityEngine;

public class BikeControl : MonoBehaviour
{
	public float speed, accelFwd;
}

public class BikeCamera : MonoBehaviour
{
}

public class CameraShake : MonoBehaviour
{
	public void ShakeCamera(float amount, float duration)
	{
		Debug.Log("Camera shakes");
	}
}

public class hoMove : MonoBehaviour
{
}
