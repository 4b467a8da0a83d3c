/*
 * Draws an hours, minutes and seconds countdown while the VideoTimer preference is true, measured
 * from the hour and minute saved in PlayerPrefs.
 */
using UnityEngine;

public class WaVTimer : MonoBehaviour 
{

	public UILabel hour;
	public UILabel minute;
	public UILabel sec;
	
	private int mins;
	private int secs;
	
	public static bool bTimer;


	void Start () 
	{

    }
	
	void Update () 
	{
	if(PlayerPrefsX.GetBool("VideoTimer"))
	{
		// With stored minute 30 and now minute 15, ((15-30)%60+60)%60 gives 45, so mins is 14;
		// adding 60 keeps C#'s negative remainder in range.
		mins=(59-((System.DateTime.Now.Minute-PlayerPrefs.GetInt("CurrentMinute"))%60+60)%60);
		secs=(60-System.DateTime.Now.Second);
		if(secs==60)
		{
			secs=0;	
		}
		
		// With stored time 10:30 and now 11:15, (11-10+24)%24 is 1, plus 1 because 15 is less than
		// 30, so the label shows 03.
		hour.text=string.Format("{0:00}",3-(System.DateTime.Now.Hour-PlayerPrefs.GetInt("CurrentHour")+24)%24+(System.DateTime.Now.Minute<PlayerPrefs.GetInt("CurrentMinute")?1:0))+":";
		minute.text=string.Format("{0:00}",mins)+":";
		sec.text=string.Format("{0:00}",secs);
		
	}
	}
}
