using UnityEngine;
using UnityEngine.UI;
using Umeng;

public class UmengManager : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Starts the analytics session and the "Main" level. That level is closed only on the
		// Escape quit path.
		Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_APP_KEY", "App Store");
		GA.StartLevel ("Main");
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            GA.FinishLevel ("Main");
			Application.Quit();
		}
	}

}
