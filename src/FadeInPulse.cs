/*
 * Pulses this object's sprite from opaque to transparent and back, 0.5 s each way, until the
 * object is destroyed time seconds after Awake.
 */
using UnityEngine;

public class FadeInPulse : MonoBehaviour {

	const float timeItTakesToFade = 0.5f;
	public float time;
	public float fadeUpto;
	float currentTime = 0f;
	
	bool isFading = false;
	bool isAppearing = false;
	tk2dSprite spr;
	float fadeValue = 1f;
	
	// Use this for initialization
	void Start () {
		spr = gameObject.GetComponent<tk2dSprite>();
		StartFade();
	}
	void Awake(){
		Destroy(gameObject,time);
	}
	
	// Update is called once per frame
	void Update () {
		// currentTime restarts at 0 for each half, so at 0.25 s alpha is 0.5 either way; each half
		// ends by starting the other, so only one flag is set at a time.
		if (isFading) {
			currentTime += Time.deltaTime;
			if(currentTime <= timeItTakesToFade){
				fadeValue = 1f - currentTime/timeItTakesToFade;
				spr.color = new Color(1,1,1,fadeValue);
			}
			else{
				isFading = false;
				StartAppear();
			}		
		}
		
		if(isAppearing){
			currentTime += Time.deltaTime;
			if(currentTime <= timeItTakesToFade){
				fadeValue = currentTime/timeItTakesToFade;
				spr.color = new Color(1,1,1,fadeValue);
			}
			else{
				isAppearing = false;
				StartFade();
			}		
		}
	}
	
	void StartFade(){
		currentTime = 0f;
		isFading = true;
	}
	
	void StartAppear(){
		currentTime = 0f;
		isAppearing = true;
	}
}
