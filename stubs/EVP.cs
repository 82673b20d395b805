// Stand-in for the vehicle-physics asset's camera and input (namespace EVP; not rebuilt): they keep
// what the game gives them, so its effect on the camera and the steering can be read back.
using UnityEngine;

namespace EVP
{
	public class VehicleCameraController : MonoBehaviour
	{
		public Transform target;
		public SmoothFollowSettings smoothFollowSettings = new SmoothFollowSettings ();

		public class SmoothFollowSettings
		{
			public bool followVelocity;
		}
	}

	public class VehicleStandardInput : MonoBehaviour
	{
		float steerInput;

		public void SetSteerInput (float steerInput) { this.steerInput = steerInput; }
	}
}
