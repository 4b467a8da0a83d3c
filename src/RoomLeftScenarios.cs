using UnityEngine;

/// <summary>
/// It holds no logic at this point.
/// </summary>
public class RoomLeftScenarios : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}
}
