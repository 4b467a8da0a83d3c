/*
 * Paints team colours onto the cricketers' sprites: one method colours both batsmen and another
 * colours the bowler and keeper, each from a colour code. Codes 1 to 16 select index code minus
 * one in JerseyColors and StripeColors, so both lists need as many entries as the highest code
 * used. In a test match the code is ignored and every affected sprite is set to white. The
 * bowler's sprite pair is not fixed: getBowler chooses it from the bowler arrays using the
 * TypeOfBowler preference before any colour is applied.
 */
using UnityEngine;
using System.Collections.Generic;


public class UniformSelectionForMultiplayer : MonoBehaviour {

	/// <summary>
	/// Setup:
	/// The two batsmen have SpriteRenderers: jersey and stripes (the stripes is a child of the jersey)
	/// The same goes for the keeper and bowler.
	/// The jersey and stripe colours are stored in the JerseyColors and StripeColors lists.
	/// </summary>

	public SpriteRenderer batsman01Jersey;
	public SpriteRenderer batsman01Stripes;

	public SpriteRenderer batsman02Jersey;
	public SpriteRenderer batsman02Stripes;

	public SpriteRenderer keeperJersey;
	public SpriteRenderer keeperStripes;

	/// <summary>
	/// getBowler sets this pair; the value assigned in the Inspector stays when TypeOfBowler is not
	/// 1 to 4.
	/// </summary>
	public SpriteRenderer bowJer;
	public SpriteRenderer bowStr;
	/// <summary>
	/// getBowler reads slots 0 to 3, so each array needs four entries.
	/// </summary>
	public SpriteRenderer[] bowlerJersey;
	public SpriteRenderer[] bowlerStripes;
	public List<Color> JerseyColors=new List<Color>();
	public List<Color> StripeColors=new List<Color>();
	
	void Start ()
	{

	}
	
	void Update ()
	{
		
	}


	
	/// <summary>
	/// Code 5, for example, puts JerseyColors[4] and StripeColors[4] on both batsmen. Codes outside
	/// 1 to 16 match no case and leave the colours as they were. Both batsmen always end up in the
	/// same colours.
	/// </summary>
	public void ApplyColorToBatsMan(int code)
	{
		if(!GameConstants.isTestMatch)
		{
		switch(code)
		{
		
			case 1:	
		
						batsman01Jersey.color=JerseyColors[0];
						batsman01Stripes.color=StripeColors[0];
						
						batsman02Jersey.color=JerseyColors[0];
						batsman02Stripes.color=StripeColors[0];
			
					break;
		
		
			case 2:
						batsman01Jersey.color=JerseyColors[1];
						batsman01Stripes.color=StripeColors[1];
						
						batsman02Jersey.color=JerseyColors[1];
						batsman02Stripes.color=StripeColors[1];

					break;
		
		
			case 3:		batsman01Jersey.color=JerseyColors[2];
						batsman01Stripes.color=StripeColors[2];
						
						batsman02Jersey.color=JerseyColors[2];
						batsman02Stripes.color=StripeColors[2];
			

					break;
		
			case 4:		batsman01Jersey.color=JerseyColors[3];
						batsman01Stripes.color=StripeColors[3];
						
						batsman02Jersey.color=JerseyColors[3];
						batsman02Stripes.color=StripeColors[3];
	

					break;
		
			case 5:		batsman01Jersey.color=JerseyColors[4];
						batsman01Stripes.color=StripeColors[4];
						
						batsman02Jersey.color=JerseyColors[4];
						batsman02Stripes.color=StripeColors[4];


					break;
		
			case 6:		batsman01Jersey.color=JerseyColors[5];
						batsman01Stripes.color=StripeColors[5];
						
						batsman02Jersey.color=JerseyColors[5];
						batsman02Stripes.color=StripeColors[5];
			

					break;
		
			case 7:		batsman01Jersey.color=JerseyColors[6];
						batsman01Stripes.color=StripeColors[6];
						
						batsman02Jersey.color=JerseyColors[6];
						batsman02Stripes.color=StripeColors[6];
			


					break;
		
			case 8:		batsman01Jersey.color=JerseyColors[7];
						batsman01Stripes.color=StripeColors[7];
						
						batsman02Jersey.color=JerseyColors[7];
						batsman02Stripes.color=StripeColors[7];
			

					break;
		
			case 9:		batsman01Jersey.color=JerseyColors[8];
						batsman01Stripes.color=StripeColors[8];
						
						batsman02Jersey.color=JerseyColors[8];
						batsman02Stripes.color=StripeColors[8];
			

					break;
		
			case 10:		batsman01Jersey.color=JerseyColors[9];
						batsman01Stripes.color=StripeColors[9];
						
						batsman02Jersey.color=JerseyColors[9];
						batsman02Stripes.color=StripeColors[9];
		

					break;
		
			case 11:		batsman01Jersey.color=JerseyColors[10];
						batsman01Stripes.color=StripeColors[10];
						
						batsman02Jersey.color=JerseyColors[10];
						batsman02Stripes.color=StripeColors[10];
			


					break;
		
			case 12:		batsman01Jersey.color=JerseyColors[11];
						batsman01Stripes.color=StripeColors[11];
						
						batsman02Jersey.color=JerseyColors[11];
						batsman02Stripes.color=StripeColors[11];
			

					break;
		
			case 13:		batsman01Jersey.color=JerseyColors[12];
						batsman01Stripes.color=StripeColors[12];
						
						batsman02Jersey.color=JerseyColors[12];
						batsman02Stripes.color=StripeColors[12];
			


					break;
		
			case 14:		batsman01Jersey.color=JerseyColors[13];
						batsman01Stripes.color=StripeColors[13];
						
						batsman02Jersey.color=JerseyColors[13];
						batsman02Stripes.color=StripeColors[13];
			

					break;

			case 15:		batsman01Jersey.color=JerseyColors[14];
						batsman01Stripes.color=StripeColors[14];
						
						batsman02Jersey.color=JerseyColors[14];
						batsman02Stripes.color=StripeColors[14];
			


					break;
		
			case 16:	  batsman01Jersey.color=JerseyColors[15]; 
						batsman01Stripes.color=StripeColors[15];
						
						batsman02Jersey.color=JerseyColors[15];
						batsman02Stripes.color=StripeColors[15];
			

					break;
		} 
		}
		else if(GameConstants.isTestMatch)
		{
			batsman01Jersey.color=new Color(1f,1f,1f,1f); 
			batsman01Stripes.color=new Color(1f,1f,1f,1f);
			
			batsman02Jersey.color=new Color(1f,1f,1f,1f);
			batsman02Stripes.color=new Color(1f,1f,1f,1f);
		}
	}

	
	
	/// <summary>
	/// Maps TypeOfBowler to array slots: 1 to 0, 2 to 2, 3 to 3 and 4 to 1, so the array order
	/// differs from the preference numbering. The default 0 and any other value leave bowJer and
	/// bowStr unchanged.
	/// </summary>
	void getBowler()
	{
		if(PlayerPrefs.GetInt("TypeOfBowler",0)==1)
		{
			bowJer=bowlerJersey[0];
			bowStr=bowlerStripes[0];
		}
		if(PlayerPrefs.GetInt("TypeOfBowler",0)==3)
		{
			bowJer=bowlerJersey[3];
			bowStr=bowlerStripes[3];
		}
		if(PlayerPrefs.GetInt("TypeOfBowler",0)==2)
		{
			bowJer=bowlerJersey[2];
			bowStr=bowlerStripes[2];
		}
		if(PlayerPrefs.GetInt("TypeOfBowler",0)==4)
		{
			bowJer=bowlerJersey[1];
			bowStr=bowlerStripes[1];
		}
	}
	
	/// <summary>
	/// getBowler must run first so the colours land on the currently selected bowler. The keeper
	/// pair is fixed, and codes map to indices as in ApplyColorToBatsMan.
	/// </summary>
	public void ApplyColorToBowlerKeeper(int code)
	{
		getBowler();//Finds appropriate bowler depending on player selection
		if(!GameConstants.isTestMatch)
		{
		switch(code)
		{
		
		case 1:		bowJer.color=JerseyColors[0];
			bowStr.color=StripeColors[0];

			keeperJersey.color=JerseyColors[0];
			keeperStripes.color=StripeColors[0];
		
			break;

		case 2:	 	bowJer.color=JerseyColors[1]; 
			bowStr.color=StripeColors[1];

			keeperJersey.color=JerseyColors[1];
			keeperStripes.color=StripeColors[1];
		
			break;

		case 3:		bowJer.color=JerseyColors[2];
			bowStr.color=StripeColors[2];

			keeperJersey.color=JerseyColors[2];
			keeperStripes.color=StripeColors[2];
		
			break;

		case 4:	 	bowJer.color=JerseyColors[3]; 
			bowStr.color=StripeColors[3];

			keeperJersey.color=JerseyColors[3];
			keeperStripes.color=StripeColors[3];
		
			break;

		case 5:	 	bowJer.color=JerseyColors[4]; 
			bowStr.color=StripeColors[4];

			keeperJersey.color=JerseyColors[4];
			keeperStripes.color=StripeColors[4];
		
			break;

		case 6:	 	bowJer.color=JerseyColors[5]; 
			bowStr.color=StripeColors[5];

			keeperJersey.color=JerseyColors[5];
			keeperStripes.color=StripeColors[5];
		
			break;

		case 7:	 	bowJer.color=JerseyColors[6]; 
			bowStr.color=StripeColors[6];

			keeperJersey.color=JerseyColors[6];
			keeperStripes.color=StripeColors[6];
		
			break;

		case 8:	 	bowJer.color=JerseyColors[7]; 
			bowStr.color=StripeColors[7];

			keeperJersey.color=JerseyColors[7];
			keeperStripes.color=StripeColors[7];
		
			break;

		case 9:	 	bowJer.color=JerseyColors[8]; 
			bowStr.color=StripeColors[8];

			keeperJersey.color=JerseyColors[8];
			keeperStripes.color=StripeColors[8];
		
			break;

		case 10:	 	bowJer.color=JerseyColors[9]; 
			bowStr.color=StripeColors[9];

			keeperJersey.color=JerseyColors[9];
			keeperStripes.color=StripeColors[9];
		
			break;

		case 11:	 	bowJer.color=JerseyColors[10]; 
			bowStr.color=StripeColors[10];

			keeperJersey.color=JerseyColors[10];
			keeperStripes.color=StripeColors[10];
		
			break;

		case 12:	 	bowJer.color=JerseyColors[11]; 
			bowStr.color=StripeColors[11];

			keeperJersey.color=JerseyColors[11];
			keeperStripes.color=StripeColors[11];
		
			break;

		case 13:	 	bowJer.color=JerseyColors[12]; 
			bowStr.color=StripeColors[12];

			keeperJersey.color=JerseyColors[12];
			keeperStripes.color=StripeColors[12];
		
			break;

		case 14:	 	bowJer.color=JerseyColors[13]; 
			bowStr.color=StripeColors[13];

			keeperJersey.color=JerseyColors[13];
			keeperStripes.color=StripeColors[13];
		
			break;

		case 15:	 	bowJer.color=JerseyColors[14]; 
			bowStr.color=StripeColors[14];

			keeperJersey.color=JerseyColors[14];
			keeperStripes.color=StripeColors[14];
		
			break;

		case 16:	 	bowJer.color=JerseyColors[15]; 
			bowStr.color=StripeColors[15];

			keeperJersey.color=JerseyColors[15];
			keeperStripes.color=StripeColors[15];
		
			break;
		}	
		}
		else if(GameConstants.isTestMatch)
		{
			bowJer.color=new Color(1f,1f,1f,1f); 
			bowStr.color=new Color(1f,1f,1f,1f);
			
			keeperJersey.color=new Color(1f,1f,1f,1f);
			keeperStripes.color=new Color(1f,1f,1f,1f);
		}
	}

}
