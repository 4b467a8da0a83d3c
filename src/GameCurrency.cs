/*
 * Changes the stored coin balance in GameConstants. CoinsDeducted clamps the balance at zero, and
 * it and CoinsAdded push the new total to UpdateCoins, which MatchDraw does not do.
 */
using UnityEngine;

public class GameCurrency : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
	
		
	}
	
	public static void MatchDraw(int bet)
	{
		GameConstants.MyCoins += bet;
	}

	public static void CoinsAdded(int amt)
	{
		GameConstants.MyCoins += amt;
		UpdateCoins.CallUpdate(GameConstants.MyCoins);
	}

    public static void CoinsDeducted(int amt)
    {        
        GameConstants.MyCoins -= amt;
		if(GameConstants.MyCoins < 0)
		{
			GameConstants.MyCoins = 0;
		}
        UpdateCoins.CallUpdate(GameConstants.MyCoins);
    }
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
