/// <summary>
/// The values of GameConstants.gameModeID.
/// </summary>
public class GameModeName
{
	public const int Practice = 1;
	public const int MultiPlayer = 2;
	public const int Bot = 3;
}
