/*
 * Picks an int bowl id for the next delivery from nine inspector-filled lists, with one easy, one
 * medium and one hard list per bowling style. FastMedBowlThrow first folds a level number into a
 * tier of 1 to 3, while the two spin methods take the tier directly. Each tier draws from one or
 * more lists using Unity's Random.Range, whose integer upper bound is exclusive. A list must be
 * non-empty whenever its tier can pick it, or the indexing throws.
 */
using UnityEngine;
using System.Collections.Generic;

public class BowlingDifficultyProgression : MonoBehaviour
{

	public List<int> Fast_Med_EasyBowls = new List<int>();
	public List<int> Fast_Med_MediumBowls = new List<int>();
	public List<int> Fast_Med_HardBowls = new List<int>();

	public List<int> OffSpin_EasyBowls = new List<int>();
	public List<int> OffSpin_MediumBowls = new List<int>();
	public List<int> OffSpin_HardBowls = new List<int>();

	public List<int> LegSpin_EasyBowls = new List<int>();
	public List<int> LegSpin_MediumBowls = new List<int>();
	public List<int> LegSpin_HardBowls = new List<int>();
	// Use this for initialization
	void Start ()
	{
	
	}


	public int FastMedBowlThrow (int lvl)
	{
		int tempReturn = 0;
		int random = 0;
		int lvlHelper = 0;
		// Level 10 or below, including zero and negatives, is easy, 11 to 20 is medium and above
		// 20 is hard, so level 25 plays hard bowls.
		if (lvl <= 10) {
			lvlHelper = 1;  // easy lvl bowls
		} else if (lvl > 10 && lvl <= 20) {
			lvlHelper = 2;  // medium lvl bowls
		} else {
			lvlHelper = 3;  // hard lvl bowls
		}

		switch (lvlHelper) {
		case 1:  // easy
			tempReturn = Fast_Med_EasyBowls [Random.Range (0, Fast_Med_EasyBowls.Count)];

			break;
		case 2:  // medium			
			// Rolls 1 to 6: a roll of 1 to 3 (half the time) gives an easy bowl, and 4 to 6 gives
			// a medium one.
			random = Random.Range (1, 7);
			if (random <= 3) {
				tempReturn = Fast_Med_EasyBowls [Random.Range (0, Fast_Med_EasyBowls.Count)];
			} else {
				tempReturn = Fast_Med_MediumBowls [Random.Range (0, Fast_Med_MediumBowls.Count)];
			}
			break;
		case 3:  // hard
			// Rolls 1 to 9: 1 to 3 gives medium (3 in 9), 4 to 7 gives hard (4 in 9), and 8 or 9
			// gives easy (2 in 9).
			random = Random.Range (1, 10);
			if (random <= 3) {
				tempReturn = Fast_Med_MediumBowls [Random.Range (0, Fast_Med_MediumBowls.Count)];
			} else if (random > 3 && random <= 7) {
				tempReturn = Fast_Med_HardBowls [Random.Range (0, Fast_Med_HardBowls.Count)];
			} else {
				tempReturn = Fast_Med_EasyBowls [Random.Range (0, Fast_Med_EasyBowls.Count)];
			}
			break;
		default:
			tempReturn = Fast_Med_EasyBowls [Random.Range (0, Fast_Med_EasyBowls.Count)];
			Debug.Log ("THIS IS A WRONG LEVEL BALL!");
			break;

		}		 
		return tempReturn;
	}


	public int OffSpinBowlThrow (int lvl)
	{
		int tempReturn = 0;
		int random = 0;
		// Unlike the fast/medium method, lvl here must already be the tier 1, 2 or 3, so level 15
		// would reach the default and get an easy bowl with a log line.
		switch (lvl) {
		case 1:  // easy
			tempReturn = OffSpin_EasyBowls [Random.Range (0, OffSpin_EasyBowls.Count)];
			break;
		case 2:  // medium
			random = Random.Range (1, 7);
			if (random <= 3) {
				tempReturn = OffSpin_EasyBowls [Random.Range (0, OffSpin_EasyBowls.Count)];
			} else {
				tempReturn = OffSpin_MediumBowls [Random.Range (0, OffSpin_MediumBowls.Count)];
			}
			break;
		case 3:  // hard
			// Uses the same 1 to 9 roll as fast/medium, but hard ends at 6, so medium, hard and
			// easy each get 3 in 9.
			random = Random.Range (1, 10);
			if (random <= 3) {
				tempReturn = OffSpin_MediumBowls [Random.Range (0, OffSpin_MediumBowls.Count)];
			} else if (random > 3 && random <= 6) {
				tempReturn = OffSpin_HardBowls [Random.Range (0, OffSpin_HardBowls.Count)];
			} else {
				tempReturn = OffSpin_EasyBowls [Random.Range (0, OffSpin_EasyBowls.Count)];
			}
			break;
		default:
			tempReturn = OffSpin_EasyBowls [Random.Range (0, OffSpin_EasyBowls.Count)];
			Debug.Log ("THIS IS A WRONG LEVEL BALL!");
			break;

		}		 
		return tempReturn;
	}


	public int LegSpinBowlThrow (int lvl)
	{
		int tempReturn = 0;
		int random = 0;
		switch (lvl) {
		case 1:  // easy
			tempReturn = LegSpin_EasyBowls [Random.Range (0, LegSpin_EasyBowls.Count)];
			break;
		case 2:  // medium
			random = Random.Range (1, 7);
			if (random <= 3) {
				tempReturn = LegSpin_EasyBowls [Random.Range (0, LegSpin_EasyBowls.Count)];
			} else {
				tempReturn = LegSpin_MediumBowls [Random.Range (0, LegSpin_MediumBowls.Count)];
			}
			break;
		case 3:  // hard
			// The split matches the off-spin hard case: one third each for medium, hard and easy.
			random = Random.Range (1, 10);
			if (random <= 3) {
				tempReturn = LegSpin_MediumBowls [Random.Range (0, LegSpin_MediumBowls.Count)];
			} else if (random > 3 && random <= 6) {
				tempReturn = LegSpin_HardBowls [Random.Range (0, LegSpin_HardBowls.Count)];
			} else {
				tempReturn = LegSpin_EasyBowls [Random.Range (0, LegSpin_EasyBowls.Count)];
			}
			break;
		default:
			tempReturn = LegSpin_EasyBowls [Random.Range (0, LegSpin_EasyBowls.Count)];
			Debug.Log ("THIS IS A WRONG LEVEL BALL!");
			break;

		}		 
		return tempReturn;

	}
	// Update is called once per frame
	void Update ()
	{
	}
}
