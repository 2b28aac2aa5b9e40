using UnityEngine;

// The car's input, written by InputControl2 and WheelSteer2.
public class CarMain : MonoBehaviour
{
	public static int vites;
	public static float forwardValueInput;
	public static float handbrakeValueInput;
	public static float STEERVALUE;
}
