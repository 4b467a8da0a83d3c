/*
 * Persistent singleton that plays music and effects through static methods. Awake keeps the first
 * copy and stores its AudioSource in all three source fields, so music on source01 and one-shots
 * on source02 share one source and its volume. Playback checks GameConstants.soundsEnabled, which
 * ToggleSound flips. FadeIn, run when the app resumes, ramps the music up from silence.
 */
using UnityEngine;
using System.Collections;

public class SoundManager : MonoBehaviour {

	public AudioClip mainScore;
	public AudioClip crowd01;
	public AudioClip cheer01;
	public AudioClip hit;
	public AudioClip bowled;

	private static SoundManager INSTANCE;
	private static AudioSource source01;
	private static AudioSource source02;
	private static AudioSource source03;

	//// Use this for initialization
	void Awake()
	{
		// The first copy sets INSTANCE and survives scene loads; later copies are destroyed.
		DontDestroyOnLoad(gameObject);

		
		if (INSTANCE == null)
		{
			// INSTANCE is the SoundManager on the object named SoundMan, not necessarily this
			// component.
			INSTANCE = GameObject.Find("SoundMan").GetComponent<SoundManager> ();

			AudioSource temp = INSTANCE.audio;

			source03 = temp;
			source02 = temp;
			source01 = temp;
		}		
		else Destroy(gameObject);
	}

	public static void FadeIn()
	{
		source01.volume = 0.0f;
		INSTANCE.StartCoroutine(FadeInVolume(1.0f));
	}

	/// <summary>
	/// Each pass waits initTime plus 0.2 seconds, adds 0.1 to the volume, then starts a new pass
	/// with 0.75. From 0, the first step lands at 1.2 seconds and ten steps reach 1.0 after about
	/// 9.75 seconds. With sounds disabled, no step runs; Mute's StopAllCoroutines ends the chain.
	/// </summary>
	private static IEnumerator FadeInVolume(float initTime)
	{
		if (GameConstants.soundsEnabled)
		{
			yield return new WaitForSeconds(initTime);
			if (source01.volume <= 1.0f)
			{
				yield return new WaitForSeconds(0.2f);
				source01.volume += 0.1f;
				INSTANCE.StartCoroutine(FadeInVolume(0.75f));
			}
		}
	}

	public static void Mute()
	{
		source01.volume = 0.0f;
		INSTANCE.StopAllCoroutines();
	}

	public static void Volume(bool toggle)
	{
		if (toggle)
		{
			source01.volume = 1.0f;
		}
		else
		{
			source01.volume = 0.0f;
		}
		Debug.Log("Volume: " + source01.volume);
	}

	public static void ToggleSound()
	{
		GameConstants.soundsEnabled = !GameConstants.soundsEnabled;

		Debug.Log("Sound Enabled   " + GameConstants.soundsEnabled);
		if (GameConstants.soundsEnabled)
		{
			PlayMainScore();
			source01.volume = 1.0f;
		}
		else
		{
			GameConstants.soundsEnabled = false;
			Mute();
		}
	
	}

	public static bool CheckSoundStatus()
	{
		return GameConstants.soundsEnabled;

	}

	public static void PlayMainScore()
	{
		source01.clip = INSTANCE.mainScore;
		source01.loop = true;
		if (GameConstants.soundsEnabled)
		{
			source01.Play();
		}
	}

	public static void PlayCrowd()
	{
		source01.Stop();
		source01.clip = INSTANCE.crowd01;
		source01.loop = true;
		if (GameConstants.soundsEnabled)
		{
			source01.Play();
		}
	}

	public static void PlayCheer()
	{


		if (GameConstants.soundsEnabled)
		{
			// PlayOneShot is scaled by the source volume, so Mute or a fade also quiets the
			// effects.
			source02.PlayOneShot(INSTANCE.cheer01);
		}
	}

	public static void PlayHit()
	{


		if (GameConstants.soundsEnabled)
		{
			source02.PlayOneShot(INSTANCE.hit);
		}
	}

	public static void PlayBowled()
	{


		if (GameConstants.soundsEnabled)
		{
			source02.PlayOneShot(INSTANCE.bowled);
		}
	}

	void OnApplicationPause (bool pause){

		if(!pause){
			FadeIn();
		}

	}



	void Start()
	{
	}
	void Update()
	{

	}
}
