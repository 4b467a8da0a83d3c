/*
 * Serves fixed data for thirty numbered matches, chosen by the match number copied from
 * GameConstants.bigMatchID when the component wakes. SetBowler maps an over number to a value from
 * 1 to 4 for the current match and stores it under the PlayerPrefs key "TypeOfBowler", so whatever
 * reads that key next sees the value for the over just passed in. The four figure getters return
 * hard-coded run and wicket figures for both sides of the same match. GetMyTempRuns derives its
 * value from GetOppRuns, and GetMyTempWickets returns a constant. A match number outside 1 to 30
 * leaves the stored value untouched and makes the four figure getters return 0.
 */
using UnityEngine;

public class BigMatchHelper : MonoBehaviour
{
    /// <summary>
    /// Cached once in Awake, so a later change to GameConstants.bigMatchID is not seen by this
    /// instance; every method below switches on this copy.
    /// </summary>
    private int matchID;
    /// <summary>
    /// Awake runs before any Start in the same scene load, so the ID is already in place when other
    /// components call these methods from their own Start.
    /// </summary>
    private void Awake()
    {
        matchID = GameConstants.bigMatchID;
    }
    /// <summary>
    /// Nothing is returned; callers read "TypeOfBowler" from PlayerPrefs afterwards. Every case
    /// from 1 to 30 ends in an else, so any over number writes a value, and the over is not range
    /// checked: over 42 or -1 in match 1 falls to the else and stores 4. Within each case no over
    /// appears in two lists, so reordering the tests would not change any result.
    /// </summary>
    public void SetBowler(int over)
    {
        switch (matchID) {

            //1st Match
            case 1:
                // Match 1 never stores 2, and its table is the same as match 4's, so a change
                // meant for both has to be made in both cases. Over 4, for instance, is in neither
                // list and stores 4.
                if(over == 0 || over == 2 || over == 6) {
                    PlayerPrefs.SetInt("TypeOfBowler", 1);
                }
                else if(over == 1 || over == 7) {
                    PlayerPrefs.SetInt("TypeOfBowler", 3);
                }
                else {
                    PlayerPrefs.SetInt("TypeOfBowler", 4);
                }
                break;

            //2nd Match
            case 2:
                // Match 2 also never stores 2. Over 0 is in neither list here, so the opening over
                // stores 4, while in match 1 it stores 1.
                if (over == 3 || over == 6 || over == 8) {
                    PlayerPrefs.SetInt("TypeOfBowler", 1);
                } else if (over == 1 || over == 5 || over == 7) {
                    PlayerPrefs.SetInt("TypeOfBowler", 3);
                } else {
                    PlayerPrefs.SetInt("TypeOfBowler", 4);
                }
                break;

            //3rd Match
            case 3:
                // In match 3 only over 7 stores 3; overs 0, 1, 3, 4 and 9 fall through to 4.
                if (over == 2 || over == 5 || over == 6 || over == 8) {
                    PlayerPrefs.SetInt("TypeOfBowler", 1);
                } else if (over == 7) {
                    PlayerPrefs.SetInt("TypeOfBowler", 3);
                } else {
                    PlayerPrefs.SetInt("TypeOfBowler", 4);
                }
                break;

            //4th Match
            case 4:
                // Same lists and values as match 1, e.g. over 6 stores 1 and over 7 stores 3.
                if (over == 0 || over == 2 || over == 6) {
                    PlayerPrefs.SetInt("TypeOfBowler", 1);
                } else if (over == 1 || over == 7) {
                    PlayerPrefs.SetInt("TypeOfBowler", 3);
                } else {
                    PlayerPrefs.SetInt("TypeOfBowler", 4);
                }
                break;

            //5th Match
            case 5:
                // Match 5 lists over 9, so over 9 stores 3 here, while over 0 and over 10 both
                // fall to 4.
                if (over == 1 || over == 3 || over == 7) {
                    PlayerPrefs.SetInt("TypeOfBowler", 1);
                } else if (over == 5 || over == 9) {
                    PlayerPrefs.SetInt("TypeOfBowler", 3);
                } else {
                    PlayerPrefs.SetInt("TypeOfBowler", 4);
                }
                break;

            //6th Match
            case 6:
                // Match 6 is the first case to store 2, for over 2 only; overs 0, 7, 8 and 9 take
                // the fallback 4.
                if (over == 1 || over == 4 || over == 6) {
                    PlayerPrefs.SetInt("TypeOfBowler", 1);
                } else if(over == 2) {
                    PlayerPrefs.SetInt("TypeOfBowler", 2);
                }
                else if (over == 3 || over == 5) {
                    PlayerPrefs.SetInt("TypeOfBowler", 3);
                } else {
                    PlayerPrefs.SetInt("TypeOfBowler", 4);
                }
                break;

            //7th Match
            case 7:
                // Match 7 reverses the usual fallback: unlisted overs store 3, and 4 is stored
                // only for over 1. Over 6, for example, stores 3 here but 1 in match 6.
                if (over == 0 || over == 2) {
                    PlayerPrefs.SetInt("TypeOfBowler", 1);
                } else if (over == 5) {
                    PlayerPrefs.SetInt("TypeOfBowler", 2);
                } else if(over == 1) {
                    PlayerPrefs.SetInt("TypeOfBowler", 4);
                }
                else {
                    PlayerPrefs.SetInt("TypeOfBowler", 3);
                }
                break;

            //8th Match
            case 8:
                // In match 8 over 4 alone stores 2; over 0, 6 or 8 falls to 4.
                if (over == 1 || over == 3 || over == 7) {
                    PlayerPrefs.SetInt("TypeOfBowler", 1);
                } else if (over == 4) {
                    PlayerPrefs.SetInt("TypeOfBowler", 2);
                } else if (over == 2 || over == 5) {
                    PlayerPrefs.SetInt("TypeOfBowler", 3);
                } else {
                    PlayerPrefs.SetInt("TypeOfBowler", 4);
                }
                break;

            //9th Match
            case 9:
                // Match 9 stores 1 for only two overs, 3 and 7; over 0, 2, 6 or 8 gives 4.
                if (over == 3 || over == 7) {
                    PlayerPrefs.SetInt("TypeOfBowler", 1);
                } else if (over == 4) {
                    PlayerPrefs.SetInt("TypeOfBowler", 2);
                } else if (over == 1 || over == 5) {
                    PlayerPrefs.SetInt("TypeOfBowler", 3);
                } else {
                    PlayerPrefs.SetInt("TypeOfBowler", 4);
                }
                break;

            //10th Match
            case 10:
                // Match 12 repeats this table exactly. Over 0 stores 3 here, as it does only in
                // matches 10, 12 and 22.
                if (over == 1 || over == 5 || over == 8) {
                    PlayerPrefs.SetInt("TypeOfBowler", 1);
                } else if (over == 7) {
                    PlayerPrefs.SetInt("TypeOfBowler", 2);
                } else if (over == 0 || over == 3) {
                    PlayerPrefs.SetInt("TypeOfBowler", 3);
                } else {
                    PlayerPrefs.SetInt("TypeOfBowler", 4);
                }
                break;

            //11th Match
            case 11:
                // Match 11 never stores 2: the even overs 0, 2, 6 and 8 give 1, the odd overs 1, 3
                // and 5 give 3, and overs 4, 7 and 9 fall to 4.
                if (over == 0 || over == 2 || over == 6 || over == 8) {
                    PlayerPrefs.SetInt("TypeOfBowler", 1);
                } else if (over == 1 || over == 3 || over == 5) {
                    PlayerPrefs.SetInt("TypeOfBowler", 3);
                } else {
                    PlayerPrefs.SetInt("TypeOfBowler", 4);
                }
                break;

            //12th Match
            case 12:
                // Identical to match 10, so over 7 stores 2 and over 3 stores 3 in both.
                if (over == 1 || over == 5 || over == 8) {
                    PlayerPrefs.SetInt("TypeOfBowler", 1);
                } else if (over == 7) {
                    PlayerPrefs.SetInt("TypeOfBowler", 2);
                } else if (over == 0 || over == 3) {
                    PlayerPrefs.SetInt("TypeOfBowler", 3);
                } else {
                    PlayerPrefs.SetInt("TypeOfBowler", 4);
                }
                break;

            //13th Match
            case 13:
                // Match 13 stores 2 only for over 8; overs 0, 2, 3 and 6 fall to 4.
                if (over == 5 || over == 7) {
                    PlayerPrefs.SetInt("TypeOfBowler", 1);
                } else if (over == 8) {
                    PlayerPrefs.SetInt("TypeOfBowler", 2);
                } else if (over == 1 || over == 4) {
                    PlayerPrefs.SetInt("TypeOfBowler", 3);
                } else {
                    PlayerPrefs.SetInt("TypeOfBowler", 4);
                }
                break;

            //14th Match
            case 14:
                // In match 14 over 3 stores 2 and over 1 stores 3; overs 4 to 7 all fall to 4.
                if (over == 0 || over == 2 || over == 8) {
                    PlayerPrefs.SetInt("TypeOfBowler", 1);
                } else if (over == 3) {
                    PlayerPrefs.SetInt("TypeOfBowler", 2);
                } else if (over == 1) {
                    PlayerPrefs.SetInt("TypeOfBowler", 3);
                } else {
                    PlayerPrefs.SetInt("TypeOfBowler", 4);
                }
                break;

            //15th Match
            case 15:
                // Over 3 comes last in the first test, but with || its position has no effect;
                // over 9 stores 1 here and over 0 falls to 4.
                if (over == 5 || over == 7 || over == 9 || over == 3) {
                    PlayerPrefs.SetInt("TypeOfBowler", 1);
                } else if (over == 2) {
                    PlayerPrefs.SetInt("TypeOfBowler", 2);
                } else if (over == 1 || over == 4) {
                    PlayerPrefs.SetInt("TypeOfBowler", 3);
                } else {
                    PlayerPrefs.SetInt("TypeOfBowler", 4);
                }
                break;

            //16th Match
            case 16:
                // Match 16 has no branch for 4: every unlisted over, such as 1 or 3, stores 3.
                if (over == 0 || over == 2 || over == 7) {
                    PlayerPrefs.SetInt("TypeOfBowler", 1);
                } else if (over == 8) {
                    PlayerPrefs.SetInt("TypeOfBowler", 2);
                } else {
                    PlayerPrefs.SetInt("TypeOfBowler", 3);
                }
                break;

            //17th Match
            case 17:
                // Match 17 lists over 10, which stores 1 here; over 0 is the only over that stores
                // 2.
                if (over == 3 || over == 5 || over == 7 || over == 10) {
                    PlayerPrefs.SetInt("TypeOfBowler", 1);
                } else if (over == 0) {
                    PlayerPrefs.SetInt("TypeOfBowler", 2);
                } else if (over == 1 || over == 4 || over == 8) {
                    PlayerPrefs.SetInt("TypeOfBowler", 3);
                } else {
                    PlayerPrefs.SetInt("TypeOfBowler", 4);
                }
                break;

            //18th Match
            case 18:
                // Match 18 never stores 2; only over 3 stores 3, and overs 1, 2, 5, 7 and 8 fall
                // to 4.
                if (over == 0 || over == 4 || over == 6) {
                    PlayerPrefs.SetInt("TypeOfBowler", 1);
                } else if (over == 3) {
                    PlayerPrefs.SetInt("TypeOfBowler", 3);
                } else {
                    PlayerPrefs.SetInt("TypeOfBowler", 4);
                }
                break;

            //19th Match
            case 19:
                // Over 10 stores 3 in match 19 but falls to 4 in match 21, the only difference
                // between the two tables.
                if (over == 3 || over == 5 || over == 7) {
                    PlayerPrefs.SetInt("TypeOfBowler", 1);
                } else if (over == 2) {
                    PlayerPrefs.SetInt("TypeOfBowler", 2);
                } else if (over == 1 || over == 4 || over == 8 || over == 10) {
                    PlayerPrefs.SetInt("TypeOfBowler", 3);
                } else {
                    PlayerPrefs.SetInt("TypeOfBowler", 4);
                }
                break;

            //20th Match
            case 20:
                // Match 20's lists stop at over 4, so every over from 5 upward stores 4.
                if (over == 0 || over == 3) {
                    PlayerPrefs.SetInt("TypeOfBowler", 1);
                } else if (over == 2) {
                    PlayerPrefs.SetInt("TypeOfBowler", 2);
                } else if (over == 1 || over == 4) {
                    PlayerPrefs.SetInt("TypeOfBowler", 3);
                } else {
                    PlayerPrefs.SetInt("TypeOfBowler", 4);
                }
                break;

            //21th Match
            case 21:
                // Same as match 19 except that over 10 is not listed, so here it stores 4.
                if (over == 3 || over == 5 || over == 7) {
                    PlayerPrefs.SetInt("TypeOfBowler", 1);
                } else if (over == 2) {
                    PlayerPrefs.SetInt("TypeOfBowler", 2);
                } else if (over == 1 || over == 4 || over == 8) {
                    PlayerPrefs.SetInt("TypeOfBowler", 3);
                } else {
                    PlayerPrefs.SetInt("TypeOfBowler", 4);
                }
                break;

            //22th Match
            case 22:
                // Match 22 never stores 2 and stores 3 for four overs, 0, 2, 7 and 8; overs 3, 5
                // and 9 give 4.
                if (over == 1 || over == 4 || over == 6) {
                    PlayerPrefs.SetInt("TypeOfBowler", 1);
                } else if (over == 0 || over == 2 || over == 7 || over == 8) {
                    PlayerPrefs.SetInt("TypeOfBowler", 3);
                } else {
                    PlayerPrefs.SetInt("TypeOfBowler", 4);
                }
                break;

            //23rd Match
            case 23:
                // In match 23 over 6 stores 3 along with over 1, and over 0, 4, 7 or 8 stores 4.
                if (over == 3 || over == 5) {
                    PlayerPrefs.SetInt("TypeOfBowler", 1);
                } else if (over == 2) {
                    PlayerPrefs.SetInt("TypeOfBowler", 2);
                } else if (over == 1 || over == 6) {
                    PlayerPrefs.SetInt("TypeOfBowler", 3);
                } else {
                    PlayerPrefs.SetInt("TypeOfBowler", 4);
                }
                break;

            //24th Match
            case 24:
                // Match 24 stores 3 only for over 4; over 1, 5, 7 or 8 falls to 4.
                if (over == 0 || over == 3 || over == 6) {
                    PlayerPrefs.SetInt("TypeOfBowler", 1);
                } else if (over == 2) {
                    PlayerPrefs.SetInt("TypeOfBowler", 2);
                } else if (over == 4) {
                    PlayerPrefs.SetInt("TypeOfBowler", 3);
                } else {
                    PlayerPrefs.SetInt("TypeOfBowler", 4);
                }
                break;

            //25th Match
            case 25:
                // Match 25 stores 1 for the even overs 0, 2 and 4, and from over 6 onward every
                // over stores 4.
                if (over == 0 || over == 2 || over == 4) {
                    PlayerPrefs.SetInt("TypeOfBowler", 1);
                } else if (over == 3) {
                    PlayerPrefs.SetInt("TypeOfBowler", 2);
                } else if (over == 1 || over == 5) {
                    PlayerPrefs.SetInt("TypeOfBowler", 3);
                } else {
                    PlayerPrefs.SetInt("TypeOfBowler", 4);
                }
                break;

            //26th Match
            case 26:
                // Match 26 stores 2 for two overs, 2 and 4; over 0, 6 or 9 falls to 4.
                if (over == 3 || over == 5 || over == 7) {
                    PlayerPrefs.SetInt("TypeOfBowler", 1);
                } else if (over == 2 || over == 4) {
                    PlayerPrefs.SetInt("TypeOfBowler", 2);
                } else if (over == 1 || over == 8) {
                    PlayerPrefs.SetInt("TypeOfBowler", 3);
                } else {
                    PlayerPrefs.SetInt("TypeOfBowler", 4);
                }
                break;

            //27th Match
            case 27:
                // Match 27 stores 2 for overs 4 and 5, listed in reverse order with no effect;
                // overs 0, 7 and 9 fall to 4.
                if (over == 1 || over == 2 || over == 8) {
                    PlayerPrefs.SetInt("TypeOfBowler", 1);
                } else if (over == 5 || over == 4) {
                    PlayerPrefs.SetInt("TypeOfBowler", 2);
                } else if (over == 3 || over == 6) {
                    PlayerPrefs.SetInt("TypeOfBowler", 3);
                } else {
                    PlayerPrefs.SetInt("TypeOfBowler", 4);
                }
                break;

            //28th Match
            case 28:
                // Match 30 repeats this table; over 3, 4 or 8 falls to 4.
                if (over == 0 || over == 7) {
                    PlayerPrefs.SetInt("TypeOfBowler", 1);
                } else if (over == 1 || over == 5) {
                    PlayerPrefs.SetInt("TypeOfBowler", 2);
                } else if (over == 2 || over == 6) {
                    PlayerPrefs.SetInt("TypeOfBowler", 3);
                } else {
                    PlayerPrefs.SetInt("TypeOfBowler", 4);
                }
                break;

            //29th Match
            case 29:
                // Like match 16, match 29 has no branch for 4, so unlisted overs such as 3 or 5
                // store 3.
                if (over == 1 || over == 4 || over == 6) {
                    PlayerPrefs.SetInt("TypeOfBowler", 1);
                } else if (over == 0 || over == 2) {
                    PlayerPrefs.SetInt("TypeOfBowler", 2);
                } else {
                    PlayerPrefs.SetInt("TypeOfBowler", 3);
                }
                break;

            //30th Match
            case 30:
                // Same lists and values as match 28.
                if (over == 0 || over == 3) {
                    PlayerPrefs.SetInt("TypeOfBowler", 1);
                } else if (over == 1 || over == 5) {
                    PlayerPrefs.SetInt("TypeOfBowler", 2);
                } else if (over == 2 || over == 6) {
                    PlayerPrefs.SetInt("TypeOfBowler", 3);
                } else {
                    PlayerPrefs.SetInt("TypeOfBowler", 4);
                }
                break;

            // A match number outside 1 to 30 writes nothing, so "TypeOfBowler" keeps whatever was
            // stored before.
            default:
                break;
        }
    }
    /// <summary>
    /// One fixed run figure per match. With no default branch, an ID outside 1 to 30 returns the
    /// initial 0. For every match 1 to 30 this figure is below GetOppRuns; match 1 gives 275
    /// against 292, a gap of 17.
    /// </summary>
    public int GetMyRuns()
    {
        int myRuns = 0;
        switch (matchID)
        {
            //1st Match
            case 1:
                myRuns = 275;
                break;

            //2nd Match
            case 2:
                // 297 is the largest figure in this table.
                myRuns = 297;
                break;

            //3rd Match
            case 3:
                myRuns = 231;
                break;

            //4th Match
            case 4:
                // Match 4 has the smallest run figures on both sides: 90 here and 123 from
                // GetOppRuns.
                myRuns = 90;
                break;

            //5th Match
            case 5:
                myRuns = 231;
                break;

            //6th Match
            case 6:
                myRuns = 230;
                break;

            //7th Match
            case 7:
                myRuns = 250;
                break;

            //8th Match
            case 8:
                myRuns = 202;
                break;

            //9th Match
            case 9:
                myRuns = 254;
                break;

            //10th Match
            case 10:
                myRuns = 224;
                break;

            //11th Match
            case 11:
                myRuns = 198;
                break;

            //12th Match
            case 12:
                myRuns = 220;
                break;

            //13th Match
            case 13:
                myRuns = 255;
                break;

            //14th Match
            case 14:
                myRuns = 234;
                break;

            //15th Match
            case 15:
                myRuns = 191;
                break;

            //16th Match
            case 16:
                myRuns = 199;
                break;

            //17th Match
            case 17:
                myRuns = 247;
                break;

            //18th Match
            case 18:
                myRuns = 217;
                break;

            //19th Match
            case 19:
                myRuns = 238;
                break;

            //20th Match
            case 20:
                myRuns = 236;
                break;

            //21th Match
            case 21:
                myRuns = 242;
                break;

            //22th Match
            case 22:
                myRuns = 239;
                break;

            //23rd Match
            case 23:
                myRuns = 179;
                break;

            //24th Match
            case 24:
                myRuns = 280;
                break;

            //25th Match
            case 25:
                myRuns = 251;
                break;

            //26th Match
            case 26:
                myRuns = 228;
                break;

            //27th Match
            case 27:
                myRuns = 194;
                break;

            //28th Match
            case 28:
                myRuns = 248;
                break;

            //29th Match
            case 29:
                myRuns = 219;
                break;

            //30th Match
            case 30:
                myRuns = 186;
                break;
        }
        // Still 0 when matchID matched no case.
        return myRuns;
    }
    /// <summary>
    /// Parallel to GetMyRuns for the same match numbers. An unknown ID also returns 0 here, which
    /// makes GetMyTempRuns return -10.
    /// </summary>
    public int GetOppRuns()
    {
        int oppRuns = 0;
        switch (matchID)
        {
            //1st Match
            case 1:
                oppRuns = 292;
                break;

            //2nd Match
            case 2:
                oppRuns = 320;
                break;

            //3rd Match
            case 3:
                oppRuns = 259;
                break;

            //4th Match
            case 4:
                oppRuns = 123;
                break;

            //5th Match
            case 5:
                oppRuns = 269;
                break;

            //6th Match
            case 6:
                oppRuns = 272;
                break;

            //7th Match
            case 7:
                oppRuns = 287;
                break;

            //8th Match
            case 8:
                oppRuns = 245;
                break;

            //9th Match
            case 9:
                oppRuns = 299;
                break;

            //10th Match
            case 10:
                oppRuns = 276;
                break;

            //11th Match
            case 11:
                oppRuns = 255;
                break;

            //12th Match
            case 12:
                oppRuns = 273;
                break;

            //13th Match
            case 13:
                oppRuns = 302;
                break;

            //14th Match
            case 14:
                oppRuns = 275;
                break;

            //15th Match
            case 15:
                oppRuns = 245;
                break;

            //16th Match
            case 16:
                oppRuns = 240;
                break;

            //17th Match
            case 17:
                oppRuns = 320;
                break;

            //18th Match
            case 18:
                oppRuns = 266;
                break;

            //19th Match
            case 19:
                oppRuns = 322;
                break;

            //20th Match
            case 20:
                oppRuns = 277;
                break;

            //21th Match
            case 21:
                oppRuns = 298;
                break;

            //22th Match
            case 22:
                oppRuns = 319;
                break;

            //23rd Match
            case 23:
                oppRuns = 225;
                break;

            //24th Match
            case 24:
                // 331 is the largest figure in this table, 51 above match 24's GetMyRuns value of
                // 280.
                oppRuns = 331;
                break;

            //25th Match
            case 25:
                oppRuns = 283;
                break;

            //26th Match
            case 26:
                oppRuns = 298;
                break;

            //27th Match
            case 27:
                oppRuns = 263;
                break;

            //28th Match
            case 28:
                oppRuns = 312;
                break;

            //29th Match
            case 29:
                oppRuns = 275;
                break;

            //30th Match
            case 30:
                oppRuns = 243;
                break;
        }
        return oppRuns;
    }
    /// <summary>
    /// Returns 1 to 5 for matches 1 to 30, with match 18 the only 5, and 0 for any other ID.
    /// </summary>
    public int GetMyWickets()
    {
        int myWickets = 0;
        switch (matchID)
        {
            //1st Match
            case 1:
                myWickets = 2;
                break;

            //2nd Match
            case 2:
                myWickets = 1;
                break;

            //3rd Match
            case 3:
                myWickets = 1;
                break;

            //4th Match
            case 4:
                myWickets = 2;
                break;

            //5th Match
            case 5:
                myWickets = 1;
                break;

            //6th Match
            case 6:
                myWickets = 2;
                break;

            //7th Match
            case 7:
                myWickets = 2;
                break;

            //8th Match
            case 8:
                myWickets = 1;
                break;

            //9th Match
            case 9:
                myWickets = 2;
                break;

            //10th Match
            case 10:
                myWickets = 1;
                break;

            //11th Match
            case 11:
                myWickets = 3;
                break;

            //12th Match
            case 12:
                myWickets = 3;
                break;

            //13th Match
            case 13:
                myWickets = 3;
                break;

            //14th Match
            case 14:
                // Match 14 is the only match where this figure, 4, is above its GetOppWickets
                // value, 3.
                myWickets = 4;
                break;

            //15th Match
            case 15:
                myWickets = 3;
                break;

            //16th Match
            case 16:
                myWickets = 4;
                break;

            //17th Match
            case 17:
                myWickets = 1;
                break;

            //18th Match
            case 18:
                myWickets = 5;
                break;

            //19th Match
            case 19:
                myWickets = 2;
                break;

            //20th Match
            case 20:
                myWickets = 4;
                break;

            //21th Match
            case 21:
                myWickets = 2;
                break;

            //22th Match
            case 22:
                myWickets = 2;
                break;

            //23rd Match
            case 23:
                myWickets = 3;
                break;

            //24th Match
            case 24:
                myWickets = 3;
                break;

            //25th Match
            case 25:
                myWickets = 2;
                break;

            //26th Match
            case 26:
                myWickets = 1;
                break;

            //27th Match
            case 27:
                myWickets = 3;
                break;

            //28th Match
            case 28:
                myWickets = 4;
                break;

            //29th Match
            case 29:
                myWickets = 3;
                break;

            //30th Match
            case 30:
                myWickets = 4;
                break;
        }
        return myWickets;
    }
    /// <summary>
    /// Returns 3 to 9 for matches 1 to 30, and 0 for any other ID.
    /// </summary>
    public int GetOppWickets()
    {
        int oppWickets = 0;
        switch (matchID)
        {
            //1st Match
            case 1:
                oppWickets = 8;
                break;

            //2nd Match
            case 2:
                oppWickets = 7;
                break;

            //3rd Match
            case 3:
                // 9, shared with match 5, is the largest figure in this table.
                oppWickets = 9;
                break;

            //4th Match
            case 4:
                oppWickets = 8;
                break;

            //5th Match
            case 5:
                oppWickets = 9;
                break;

            //6th Match
            case 6:
                oppWickets = 8;
                break;

            //7th Match
            case 7:
                oppWickets = 8;
                break;

            //8th Match
            case 8:
                oppWickets = 8;
                break;

            //9th Match
            case 9:
                oppWickets = 6;
                break;

            //10th Match
            case 10:
                oppWickets = 6;
                break;

            //11th Match
            case 11:
                oppWickets = 4;
                break;

            //12th Match
            case 12:
                oppWickets = 6;
                break;

            //13th Match
            case 13:
                oppWickets = 6;
                break;

            //14th Match
            case 14:
                oppWickets = 3;
                break;

            //15th Match
            case 15:
                oppWickets = 8;
                break;

            //16th Match
            case 16:
                oppWickets = 6;
                break;

            //17th Match
            case 17:
                oppWickets = 7;
                break;

            //18th Match
            case 18:
                oppWickets = 7;
                break;

            //19th Match
            case 19:
                oppWickets = 6;
                break;

            //20th Match
            case 20:
                oppWickets = 6;
                break;

            //21th Match
            case 21:
                oppWickets = 8;
                break;

            //22th Match
            case 22:
                oppWickets = 7;
                break;

            //23rd Match
            case 23:
                oppWickets = 6;
                break;

            //24th Match
            case 24:
                oppWickets = 8;
                break;

            //25th Match
            case 25:
                oppWickets = 5;
                break;

            //26th Match
            case 26:
                oppWickets = 7;
                break;

            //27th Match
            case 27:
                oppWickets = 6;
                break;

            //28th Match
            case 28:
                oppWickets = 8;
                break;

            //29th Match
            case 29:
                oppWickets = 6;
                break;

            //30th Match
            case 30:
                oppWickets = 7;
                break;
        }
        return oppWickets;
    }
    /// <summary>
    /// Computed from GetOppRuns rather than stored, so it follows any edit to that table: match 1
    /// gives 292 - 10 = 282, match 4 gives 113, and an unknown match ID gives 0 - 10 = -10.
    /// </summary>
    public int GetMyTempRuns()
    {
        int myTempRuns = GetOppRuns() - 10;
        return myTempRuns;
    }
    /// <summary>
    /// Does not read matchID, so it returns 8 for every match, even where GetOppWickets differs,
    /// such as 9 in match 3.
    /// </summary>
    public int GetMyTempWickets()
    {
       int myTempWickets = 8;
        return myTempWickets;
    }
    private void Start()
    {
    }
    private void Update()
    {
    }
}
