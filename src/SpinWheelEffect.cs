using UnityEngine;

public class SpinWheelEffect : MonoBehaviour
{
	/// <summary>
	/// True while the wheel turns; the store ignores the back key then.
	/// </summary>
	public static bool spinGoingOn;
}
