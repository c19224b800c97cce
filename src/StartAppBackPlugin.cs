using UnityEngine;
using StartApp;

public class StartAppBackPlugin : MonoBehaviour {

	// Use this for initialization
	void Start () {
		#if(UNITY_ANDROID)
		StartAppWrapper.loadAd();
		#endif
	}
	
	// Update is called once per frame
	void Update () {
                #if(UNITY_ANDROID)
		if(Input.GetKeyUp(KeyCode.Escape)) {
                    if(!StartAppWrapper.onBackPressed(gameObject.name)) {
                            exit();
                    }
		}
		#endif
	}

	void exit() {
		Application.Quit();
	}
}
