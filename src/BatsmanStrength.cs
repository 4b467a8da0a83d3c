using UnityEngine;
using UnityEngine.UI;

public class BatsmanStrength : MonoBehaviour{

	#region Use this section

	void Start()	{

	}

	/// <summary>
	/// Returns 0 for any shot outside 0 to 20 or any level outside 1 to 5, since runsToAdd starts
	/// at 0 and no branch sets it. The result is never negative and never above 6.
	/// </summary>
	public static int RunsScored(int shot, int level){ // returns the number of runs added to the total
		int runsToAdd = 0; // number to add to score
		// Cases 1, 2, 7, 9 and 16 share the same table, keyed on batTimer == 5. Cases 3, 5, 8, 10
		// and 15 key on batTimer == 0, cases 11, 14 and 18 on batTimer == 1, and case 4 on
		// batTimer <= 4. Changing one copy of a table does not change the others.
		switch (shot){ // switch statement for the shots
		// Shot 0 has no branches, so it always scores 0, as do shots 12, 17, 19 and 20.
		case 0: // u1-bttn
			break;
		case 1:  // u2-bttn
			// Declared here but assigned again in cases 5, 7, 9 and 16, because a local declared
			// in one switch section is in scope for the whole switch block. Each use assigns it
			// before reading it.
			int randomValu4;
			if (level == 1){ // just started
				// Random.Range with int arguments leaves out the upper bound, so this yields 1 to
				// 10. The draw happens before the batTimer check, so every level-1 call moves
				// Unity's random sequence on, even when the value goes unused.
				randomValu4 = UnityEngine.Random.Range(1, 11); // random number between 1 and 10
				// Only a batTimer of exactly 5 takes the random spread. Example: rolls 1 to 4 give
				// 4, 5 to 8 give 3, and 9 to 10 give 2, which is 40%, 40% and 20%. Any other
				// batTimer value gives a flat 3.
				if (checkColBot.batTimer == BatTime.VeryLate){
				if (randomValu4 <= 4){
					runsToAdd = 4; // batsman hit a 4
				}else if(randomValu4 > 4 && randomValu4 <= 8){
					runsToAdd = 3; // batsman ran 3
				}else{
					runsToAdd = 2; // batsman ran 2 
				}
				}else{
					runsToAdd = 3; // very late hit but 3 still good score

				}
			}else if (level == 2){ // one star up 
				if (checkColBot.batTimer == BatTime.VeryLate){
					runsToAdd = 3; // very late hit but 3 still good score
				}else{
					runsToAdd = 4; // batsman hit 4!
				}
			}else if (level == 3){ // two star up 
				if (checkColBot.batTimer == BatTime.VeryLate){
					runsToAdd = 3; // very late hit but 3 still good score
				}else{
					runsToAdd = 4; // batsman ran 4 
				}
			}else if (level == 4){ // two star up 
				randomValu4 = UnityEngine.Random.Range(1, 11); // random number between 1 and 10
				if (checkColBot.batTimer == BatTime.VeryLate){			
				// At level 4 with batTimer 5, rolls 1 to 7 give 4 and rolls 8 to 10 give 6, so a
				// six comes up 30% of the time. Any other batTimer gives a flat 4.
				if (randomValu4 <= 7){
					runsToAdd = 4; // batsman ran 4 
				}else{
					runsToAdd = 6; // batsman ran 6 
				}
				}else{
					runsToAdd = 4; // batsman ran 4 
				}
			}else if (level == 5){ // two star up 
				randomValu4 = UnityEngine.Random.Range(1, 11); // random number between 1 and 10
				if (checkColBot.batTimer == BatTime.VeryLate){			
				// At level 5 the cut-off drops to 4, so rolls 5 to 10 give 6. That is a 60% chance
				// of a six, against 30% at level 4.
				if (randomValu4 <= 4){
					runsToAdd = 4; // batsman ran 4 
				}else{
					runsToAdd = 6; // batsman ran 6 
				}
				}else{
					runsToAdd = 4; // batsman ran 4 
				}
			}
			break;
		case 2: // u3-bttn
			int randomValu1;
			if (level == 1){ // just started
				randomValu1 = UnityEngine.Random.Range(1, 11); // random number between 1 and 10
				if (checkColBot.batTimer == BatTime.VeryLate){
				if (randomValu1 <= 4){
					runsToAdd = 4; // batsman hit a 4
				}else if(randomValu1 > 4 && randomValu1 <= 8){
					runsToAdd = 3; // batsman ran 3
				}else{
					runsToAdd = 2; // batsman ran 2 
				}
				}else{
					runsToAdd = 3; // very late hit but 3 still good score

				}
			}else if (level == 2){ // one star up 
				if (checkColBot.batTimer == BatTime.VeryLate){
					runsToAdd = 3; // very late hit but 3 still good score
				}else{
					runsToAdd = 4; // batsman hit 4!
				}
			}else if (level == 3){ // two star up 
				if (checkColBot.batTimer == BatTime.VeryLate){
					runsToAdd = 3; // very late hit but 3 still good score
				}else{
					runsToAdd = 4; // batsman ran 4 
				}
			}else if (level == 4){ // two star up 
				randomValu1 = UnityEngine.Random.Range(1, 11); // random number between 1 and 10
				if (checkColBot.batTimer == BatTime.VeryLate){			
				if (randomValu1 <= 7){
					runsToAdd = 4; // batsman ran 4 
				}else{
					runsToAdd = 6; // batsman ran 6 
				}
				}else{
					runsToAdd = 4; // batsman ran 4 
				}
			}else if (level == 5){ // two star up 
				randomValu1 = UnityEngine.Random.Range(1, 11); // random number between 1 and 10
				if (checkColBot.batTimer == BatTime.VeryLate){			
				if (randomValu1 <= 4){
					runsToAdd = 4; // batsman ran 4 
				}else{
					runsToAdd = 6; // batsman ran 6 
				}
				}else{
					runsToAdd = 4; // batsman ran 4 
				}
			}
			break;
		case 3: // u4-bttn
			if (level == 1){ // just started
				if (checkColBot.batTimer == 0){
					runsToAdd = 2; // batsman ran 2 
				}else{
					runsToAdd = 1; // batsman ran 1
				}
			}else if (level == 2){ // one star up 
				if (checkColBot.batTimer == 0){
					runsToAdd = 2; // good hit 
				}else{
					runsToAdd = 2; // batsman ran 2 
				}
			}else if (level == 3){ // two star up 
				// Uses a strict < 7, so rolls 1 to 6 give 2 and rolls 7 to 10 give 3. That is 60%
				// and 40%, and it applies only when batTimer is 0.
				int randomValu3 = UnityEngine.Random.Range(1, 11); // random number between 1 and 10
				if (checkColBot.batTimer == 0){
					if (randomValu3 < 7){
					runsToAdd = 2; // batsman ran 2 
					}else{
					runsToAdd = 3; // star hit
				}
				}else{
					runsToAdd = 2; // batsman ran 2 
				}
			}else if (level == 4){ // two star up 
				if (checkColBot.batTimer == 0){
					runsToAdd = 3;
				}else{
					runsToAdd = 3; // batsman ran 3
				}
			}else if (level == 5){ // two star up 
				// At level 5 with batTimer 0, rolls 1 to 6 give 4 and rolls 7 to 10 give 3. Any
				// other batTimer gives 2.
				int randomValu3 = UnityEngine.Random.Range(1, 11); // random number between 1 and 10
				if (checkColBot.batTimer == 0){
					if (randomValu3 < 7){
					runsToAdd = 4; // batsman ran 4
					}else{
					runsToAdd = 3; // good
				}
				}else{
					runsToAdd = 2; // batsman ran 2 
				}
			}
			break;
		case 4: // u5-bttn
			if (level == 1){ // just started
				// This is the only shot keyed on a range. Any batTimer of 4 or less, negative
				// values included, counts as the first branch.
				if (checkColBot.batTimer <= 4){
					runsToAdd = 3; // good
				}else{
					runsToAdd = 3; // aaf. still good luck though!
				}
			}else if (level == 2){ // one star up 
				if (checkColBot.batTimer <= 4){
					runsToAdd = 3;
				}else{
					runsToAdd = 3;
				}
			}else if (level == 3){ // two star up 
				if (checkColBot.batTimer <= 4){
					runsToAdd = 4; // good - nearly there
				}else{
					runsToAdd = 3; // good - still ok luck
				}
			}else if (level == 4){ // two star up 
				if (checkColBot.batTimer <= 4){
					runsToAdd = 4; // good - nearly there
				}else{
					runsToAdd = 3; // good - still ok luck			
				}
			}else if (level == 5){ // two star up 
				if (checkColBot.batTimer <= 4){
					runsToAdd = 4; // good
				}else{
					runsToAdd = 4; // good - still ok luck
				}
			}
			break;
		case 5: // u6-bttn
			if (level == 1){ // just started
				if (checkColBot.batTimer == 0){
					runsToAdd = 1; // snick - not so great luck
				}else{
					runsToAdd = 1; // aaff - not so great luck.
				}
			}else if (level == 2){ // one star up 
				if (checkColBot.batTimer == 0){
					runsToAdd = 2;
				}else{
					runsToAdd = 1;
				}
			}else if (level == 3){ // two star up 
				// With < 6, rolls 1 to 5 give 2 and rolls 6 to 10 give 1, so each is 50% when
				// batTimer is 0.
				int randomValu5 = UnityEngine.Random.Range(1, 11); // random number between 1 and 10
				if (checkColBot.batTimer == 0){
					if (randomValu5 < 6){
						runsToAdd = 2; // batsman ran 2
					}else{
						runsToAdd = 1; // act fast	
					}
				}else{
					runsToAdd = 1; // snick - not so great luck
				}
			}else if (level == 4){ // two star up 
				// With < 7, a 2 comes up 60% of the time when batTimer is 0.
				int randomValu6 = UnityEngine.Random.Range(1, 11); // random number between 1 and 10
				if (checkColBot.batTimer == 0){
					if (randomValu6 < 7){
						runsToAdd = 2; // batsman ran 2
					}else{
						runsToAdd = 1; // act fast
				}	
				}else{
					runsToAdd = 1; // snick - not so great luck
				}			
			}else if (level == 5){ // two star up 
				// With < 8, a 2 comes up 70% of the time when batTimer is 0. Any other batTimer
				// gives 2 at this level, so the roll only picks between 2 and 1.
				randomValu4 = UnityEngine.Random.Range(1, 11); // random number between 1 and 10
				if (checkColBot.batTimer == 0){
					if (randomValu4 < 8){
						runsToAdd = 2; // batsman ran 2
					}else{
						runsToAdd = 1; // act fast
				}	
				}else{
					runsToAdd = 2; // snick - not so great luck
				}
			}
			break;
		case 6: // u7-bttn
			// This is drawn once for every level but read only at levels 1 and 3. Shot 6 ignores
			// batTimer entirely.
			int randomValu7 = UnityEngine.Random.Range(1, 11); // random number between 1 and 10
				if (level == 1){ // just started
				// Rolls 1 to 6 give 2 and rolls 7 to 10 give 1, which is 60% and 40%.
				if (randomValu7 < 7){
					runsToAdd = 2; // good
				}else{
					runsToAdd = 1; // good start anyway!
				}
			}else if (level == 2){ // one star up 
				runsToAdd = 2; // good go here
			}else if (level == 3){ // two star up 
				// At level 3 the same 60% split gives 2 or 3 instead of 2 or 1.
				if (randomValu7 < 7){
					runsToAdd = 2; // good
				}else{
					runsToAdd = 3; // good
				}
			}else if (level == 4){ // two star up 
				// The doubled semicolon is an empty statement and has no effect.
				runsToAdd = 3;; // good
			}else if (level == 5){ // two star up 
				runsToAdd = 4; // good

			}
			break;
		case 7: // u8-bttn
			if (level == 1){ // just started
				int randomValu8 = UnityEngine.Random.Range(1, 11); // random number between 1 and 10
				if (checkColBot.batTimer == BatTime.VeryLate){
				if (randomValu8 <= 4){
					runsToAdd = 4; // batsman hit a 4
				}else if(randomValu8 > 4 && randomValu8 <= 8){
					runsToAdd = 3; // batsman ran 3
				}else{
					runsToAdd = 2; // batsman ran 2 
				}
				}else{
					runsToAdd = 3; // very late hit but 3 still good score

				}
			}else if (level == 2){ // one star up 
				if (checkColBot.batTimer == BatTime.VeryLate){
					runsToAdd = 3; // very late hit but 3 still good score
				}else{
					runsToAdd = 4; // batsman hit 4!
				}
			}else if (level == 3){ // two star up 
				if (checkColBot.batTimer == BatTime.VeryLate){
					runsToAdd = 3; // very late hit but 3 still good score
				}else{
					runsToAdd = 4; // batsman ran 4 
				}
			}else if (level == 4){ // two star up 
				// This has the same 70% and 30% split between 4 and 6 as shot 1 at level 4.
				randomValu4 = UnityEngine.Random.Range(1, 11); // random number between 1 and 10
				if (checkColBot.batTimer == BatTime.VeryLate){			
				if (randomValu4 <= 7){
					runsToAdd = 4; // batsman ran 4 
				}else{
					runsToAdd = 6; // batsman ran 6 
				}
				}else{
					runsToAdd = 4; // batsman ran 4 
				}	
			}else if (level == 5){ // two star up 
				// This has the same 40% and 60% split between 4 and 6 as shot 1 at level 5.
				randomValu4 = UnityEngine.Random.Range(1, 11); // random number between 1 and 10
				if (checkColBot.batTimer == BatTime.VeryLate){			
				if (randomValu4 <= 4){
					runsToAdd = 4; // batsman ran 4 
				}else{
					runsToAdd = 6; // batsman ran 6 
				}
				}else{
					runsToAdd = 4; // batsman ran 4 
				}
			}

			break;
		case 8: // u9-bttn
			if (level == 1){ // just started
				if (checkColBot.batTimer == 0){
					runsToAdd = 2;
				}else{
					runsToAdd = 1; // very late
				}
			}else if (level == 2){ // one star up 
				if (checkColBot.batTimer == 0){
					runsToAdd = 2;
				}else{
					runsToAdd = 2;
				}
			}else if (level == 3){ // two star up
				if (checkColBot.batTimer == 0){
					runsToAdd = 2;
				}else{
					runsToAdd = 3; // good
				}
			}else if (level == 4){ // two star up 
				if (checkColBot.batTimer == 0){
					runsToAdd = 3; 
				}else{
					runsToAdd = 2;
				}
			}else if (level == 5){ // two star up 
				if (checkColBot.batTimer == 0){
					runsToAdd = 4; // batsman ran 4
				}else{
					runsToAdd = 2;
			}
			}
			break;
		case 9: // u10-bttn
			if (level == 1){ // just started
				int randomValu9 = UnityEngine.Random.Range(1, 11); // random number between 1 and 10
				if (checkColBot.batTimer == BatTime.VeryLate){
					if (randomValu9 <= 4){
						runsToAdd = 4; // batsman hit a 4
					}else if(randomValu9 > 4 && randomValu9 <= 8){
						runsToAdd = 3; // batsman ran 3
					}else{
						runsToAdd = 2; // batsman ran 2 
					}
				}else{
					runsToAdd = 3; // very late
				}
			}else if (level == 2){ // one star up 
				if (checkColBot.batTimer == BatTime.VeryLate){
					runsToAdd = 3;
				}else{
					runsToAdd = 4; // batsman ran 4
				}
			}else if (level == 3){ // two star up 
				if (checkColBot.batTimer == BatTime.VeryLate){
					runsToAdd = 3;
				}else{
					runsToAdd = 4; // batsman ran 4
				}
			}else if (level == 4){ // two star up 
				randomValu4 = UnityEngine.Random.Range(1, 11); // random number between 1 and 10
				if (checkColBot.batTimer == BatTime.VeryLate){			
					if (randomValu4 <= 7){
						runsToAdd = 4; // batsman ran 4 
					}else{
						runsToAdd = 6; // batsman ran 6 
					}
				}else{
					runsToAdd = 4; // batsman ran 4 
				}
			}else if (level == 5){ // two star up 
				randomValu4 = UnityEngine.Random.Range(1, 11); // random number between 1 and 10
				if (checkColBot.batTimer == BatTime.VeryLate){			
					if (randomValu4 <= 4){
						runsToAdd = 4; // batsman ran 4 
					}else{
						runsToAdd = 6; // batsman ran 6 
					}
				}else{
					runsToAdd = 4; // batsman ran 4 
				}
			}
			break;
		case 10: // u11-bttn
			if (level == 1){ // just started
				if (checkColBot.batTimer == 0){
					runsToAdd = 2; 
				}else{
					runsToAdd = 1;
				}
			}else if (level == 2){ // one star up 
				if (checkColBot.batTimer == 0){
					runsToAdd = 2; 
				}else{
					runsToAdd = 2; 
				}
			}else if (level == 3){ // two star up 
				if (checkColBot.batTimer == 0){
					runsToAdd = 3; 
				}else{
					runsToAdd = 2;
				}
			}else if (level == 4){ // two star up 
				if (checkColBot.batTimer == 0){
					runsToAdd = 3; 
				}else{
					runsToAdd = 3;
				}
			}else if (level == 5){ // two star up 
				if (checkColBot.batTimer == 0){
					runsToAdd = 4; 
				}else{
					runsToAdd = 4;
			}
			}
			break;
		case 11: // u12-bttn
			if (level == 1){ // just started
				// Here batTimer == 1 is the key, not 0 or 5. Shots 11, 14 and 18 share this check.
				if (checkColBot.batTimer == 1){
					runsToAdd = 1; 
				}else{
					runsToAdd = 1; // very late
				}
			}else if (level == 2){ // one star up 
				if (checkColBot.batTimer == 1){
					runsToAdd = 1; 
				}else{
					runsToAdd = 2;
				}
			}else if (level == 3){ // two star up 
				if (checkColBot.batTimer == 1){
					runsToAdd = 2; 
				}else{
					runsToAdd = 1;
				}
			}else if (level == 4){ // two star up 
				if (checkColBot.batTimer == 1){
					runsToAdd = 2;
				}else{
					runsToAdd = 1;
				}
			}else if (level == 5){ // two star up 
				if (checkColBot.batTimer == 1){
					runsToAdd = 2; 
				}else{
					runsToAdd = 2;
			}
			}
			break;
		case 12: // u13-bttn
			runsToAdd = 0; // batsman missed
			break;
		case 13: // u14-bttn
			// Shot 13 also ignores batTimer. The <= 7 test gives the first value on rolls 1 to 7,
			// which is 70%.
			int randomValu13 = UnityEngine.Random.Range(1, 11); // random number between 1 and 10
			if (level == 1){ // just started
				if (randomValu13 <= 7){
					runsToAdd = 2; // good
				}else{
					runsToAdd = 1; // good start anyway!
				}
			}else if (level == 2){ // one star up 
				runsToAdd = 2; // good go here
			}else if (level == 3){ // two star up 
				if (randomValu13 <= 7){
					runsToAdd = 2; // good
				}else{
					runsToAdd = 3; // very good
				}
			}else if (level == 4){ // two star up 
				runsToAdd = 3; // very good
			}else if (level == 5){ // two star up 
				runsToAdd = 3; // very good
				}
				
			break;
		case 14: // u15-bttn
			if (level == 1){ // just started
				if (checkColBot.batTimer == 1){
					runsToAdd = 1; 
				}else{
					runsToAdd = 2; 
				}
			}else if (level == 2){ // one star up 
				if (checkColBot.batTimer == 1){
					runsToAdd = 2; 
				}else{
					runsToAdd = 2;
				}
			}else if (level == 3){ // two star up 
				if (checkColBot.batTimer == 1){
					runsToAdd = 2; 
				}else{
					runsToAdd = 3;
				}
			}else if (level == 4){ // two star up 
				if (checkColBot.batTimer == 1){
					runsToAdd = 2; 
				}else{
					runsToAdd = 3;
				}
			}else if (level == 5){ // two star up 
				if (checkColBot.batTimer == 1){
					// At level 5 batTimer 1 gives 4 and anything else gives 2. This is the only
					// level for this shot where a batTimer of 1 scores more than the other branch.
					runsToAdd = 4; 
				}else{
					runsToAdd = 2;
			}
			}
			break;
		case 15: // u16-bttn
			if (level == 1){ // just started
				if (checkColBot.batTimer == 0){
					runsToAdd = 2; 
				}else{
					runsToAdd = 1;
				}
			}else if (level == 2){ // one star up 
				if (checkColBot.batTimer == 0){
					runsToAdd = 2; 
				}else{
					runsToAdd = 2; 
				}
			}else if (level == 3){ // two star up 
				if (checkColBot.batTimer == 0){
					runsToAdd = 2; 
				}else{
					runsToAdd = 3;
				}
			}else if (level == 4){ // two star up 
				if (checkColBot.batTimer == 0){
					runsToAdd = 3; 
				}else{
					// At level 4 a batTimer other than 0 scores more (4) than 0 does (3).
					runsToAdd = 4;
				}
			}else if (level == 5){ // two star up 
				if (checkColBot.batTimer == 0){
					runsToAdd = 4; 
				}else{
					runsToAdd = 4;
			}
			}
			break;
		case 16: // u17-bttn
			if (level == 1){ // just started
				int randomValu16 = UnityEngine.Random.Range(1, 11); // random number between 1 and 10
				if (checkColBot.batTimer == BatTime.VeryLate){
					if (randomValu16 <= 4){
						runsToAdd = 4; // batsman hit a 4
				}else if(randomValu16 > 4 && randomValu16 <= 8){
						runsToAdd = 3; // batsman ran 3
				}else{
						runsToAdd = 2; // batsman ran 2 
				}
				}else{
				runsToAdd = 3; // very late
				}
			}else if (level == 2){ // one star up 
				if (checkColBot.batTimer == BatTime.VeryLate){
					runsToAdd = 3;
				}else{
					runsToAdd = 4;
				}
			}else if (level == 3){ // two star up 
				if (checkColBot.batTimer == BatTime.VeryLate){
					runsToAdd = 3;
				}else{
					runsToAdd = 4;
				}
			}else if (level == 4){ // two star up 
				randomValu4 = UnityEngine.Random.Range(1, 11); // random number between 1 and 10
				if (checkColBot.batTimer == BatTime.VeryLate){			
				if (randomValu4 <= 7){
					runsToAdd = 4; // batsman ran 4 
				}else{
					runsToAdd = 6; // batsman ran 6 
				}
				}else{
					runsToAdd = 4; // batsman ran 4 
				}
			}else if (level == 5){ // two star up 
				randomValu4 = UnityEngine.Random.Range(1, 11); // random number between 1 and 10
				if (checkColBot.batTimer == BatTime.VeryLate){			
					if (randomValu4 <= 4){
						runsToAdd = 4; // batsman ran 4 
					}else{
						runsToAdd = 6; // batsman ran 6 
					}
				}else{
					runsToAdd = 4; // batsman ran 4 
				}
			}
			break;
		case 17: // u18-bttn
			runsToAdd = 0;
			break;
		case 18: // u19-bttn
			if (level == 1){ // just started
				if (checkColBot.batTimer == 1){
					runsToAdd = 1; 
				}else{
					runsToAdd = 2; // very late
				}
			}else if (level == 2){ // one star up 
				if (checkColBot.batTimer == 1){
					runsToAdd = 1; 
				}else{
					runsToAdd = 2;
				}
			}else if (level == 3){ // two star up 
				if (checkColBot.batTimer == 1){
					runsToAdd = 2; 
				}else{
					runsToAdd = 2;
				}
			}else if (level == 4){ // two star up 
				if (checkColBot.batTimer == 1){
					runsToAdd = 3; 
				}else{
					runsToAdd = 2;
				}
			}else if (level == 5){ // two star up 
				if (checkColBot.batTimer == 1){
					runsToAdd = 3; 
				}else{
					runsToAdd = 2;
			}
			}
			break;
		case 19: // u20-bttn
			runsToAdd = 0; // batsman missed
			break;
		case 20: // missed
			runsToAdd = 0; // batsman missed
			break;
		}
		// This is the only exit, so every path returns exactly one value.
		return runsToAdd;
	}	
	#endregion

	// Update is called once per frame
	void Update () {
	
	}
}
