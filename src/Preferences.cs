using UnityEngine;

/// <summary>
/// Plain class like GameManager. The unlock states of flavours 4 to 6 are kept in PlayerPrefs:
/// 1 is locked, 2 unlocked.
/// </summary>
public class Preferences {
	private static Preferences instance;
	private Preferences(){}
	public static Preferences Instance
	{
		get
		{
			if (instance==null)
			{
				instance=new Preferences();
			}
			return instance;
		}
	}
	public int UnlockFlavour1
	{
		get { return PlayerPrefs.GetInt ("UnlockFlavour1", 1); }
		set { PlayerPrefs.SetInt ("UnlockFlavour1", value); }
	}
	public int UnlockFlavour2
	{
		get { return PlayerPrefs.GetInt ("UnlockFlavour2", 1); }
		set { PlayerPrefs.SetInt ("UnlockFlavour2", value); }
	}
	public int UnlockFlavour3
	{
		get { return PlayerPrefs.GetInt ("UnlockFlavour3", 1); }
		set { PlayerPrefs.SetInt ("UnlockFlavour3", value); }
	}
}
