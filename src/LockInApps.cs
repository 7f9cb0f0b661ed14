/*
 * Runs only on the first launch, while the isFirstTime flag is unset. It sets that flag and seeds
 * the defaults: 200 coins, 10 diamonds, level 1, zero progress and two feature flags. Later
 * launches change nothing.
 */
using UnityEngine;

public class LockInApps : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(!PlayerPrefsX.GetBool(ProjectManager.isFirstTime, false))
		{
            PlayerPrefsX.SetBool(ProjectManager.isFirstTime,true);
			PlayerPrefsX.SetBool("removeads", true);
			PlayerPrefsX.SetBool("healthstats", false);
			PlayerPrefs.SetInt("coins",200);
            PlayerPrefs.SetInt("diamonds", 10);
			PlayerPrefs.SetInt("levelno",1);
			PlayerPrefs.SetInt("progressval",0);
		}
	}
}
