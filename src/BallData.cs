using System.Runtime.InteropServices;

/// <summary>
/// One delivery as the host sends it to the other player's device, as raw bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct BallData
{
	public int mp_version_number;
	public int bd_bowlerType;
	public int bd_ballNo;
	public int bd_ballType;
	public int bd_batsmanStroke;
	public int bd_ballDirection;
	public int bd_runs;
	public int bd_total;
	public float bd_time_Stroke;
	public float bd_time_Direction;
	public float bd_time_Runs;
	public float bd_time_Wicket;
	public bool bd_wicket;
}
