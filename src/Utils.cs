using UnityEngine;

/*
 *  *all data common for all class
 *  *in this class
 */
public class Utils {

	//
	// Returns the x value.
	//
	// @param valX x point in percent.
	//
	// @return the percentage value of x point.
	//
	public static float getX(float valX){
		// Design width is 480: 240 gives 50 percent, so 540 on a 1080-pixel-wide screen. The
		// result is in pixels and follows the current screen size.
		float tempValX = valX / 480 * 100;
		return (tempValX / 100) * Screen.width;
	}

	//
	// Returns the y value.
	//
	// @param valY y point in percent.
	//
	// @return the percentage value of y point.
	//
	public static float getY(float valY){
		// Design height is 800: 400 gives 50 percent, half of Screen.height.
		float tempValY = valY / 800 * 100;
		return (tempValY / 100) * Screen.height;
	}

	/// <summary>
	/// True only on the frame the key goes down. On Android the back button arrives as Escape.
	/// </summary>
	public bool isBackKeyPressed(){
		return Input.GetKeyDown (KeyCode.Escape);
	}
	//
	// Returns the x value.
	//
	// @param valX x point in percent.
	//
	// @return the percentage value of x point.
	//
	public static float percX(float valX){
		// Same scaling as getX. A change to the 480 base must be made in both.
		float tempValX = valX / 480 * 100;
		return (tempValX / 100) * Screen.width;
	}

	//
	// Returns the y value.
	//
	// @param valY y point in percent.
	//
	// @return the percentage value of y point.
	//
	public static float percY(float valY){
		// Same scaling as getY. Keep the 800 base in step with it.
		float tempValY = valY / 800 * 100;
		return (tempValY / 100) * Screen.height;
	}

	//modifier that zoom in and out animation of an object
	public static void ZoomInOutModifier(GameObject pGameObject, float pTime, float pScaleValueX, float pScaleValueY, float pScaleValueZ){
		
		// pingPong loops between the current scale and the given one until the tween is stopped.
		iTween.ScaleTo(pGameObject, iTween.Hash("x", pScaleValueX, "y" , pScaleValueY, "z", pScaleValueZ, "time", pTime, "loopType", iTween.LoopType.pingPong));
		
	}

	/// <summary>
	/// Writes false to all ten flags, so every listed salon and dressup item reads as locked again.
	/// </summary>
	public static void unlockAll(){
		PlayerPrefsX.SetBool ("salon_unlock_eyeshade", false);
		PlayerPrefsX.SetBool ("salon_unlock_liner", false);
		PlayerPrefsX.SetBool ("salon_unlock_mascara", false);
		PlayerPrefsX.SetBool ("salon_unlock_lens", false);
		PlayerPrefsX.SetBool ("salon_unlock_blush", false);
		PlayerPrefsX.SetBool ("salon_unlock_lipstick", false);
		PlayerPrefsX.SetBool ("salon_unlock_hair", false);
		PlayerPrefsX.SetBool ("dressup_unlock_eyeshade", false);
		PlayerPrefsX.SetBool ("dressup_unlock_liner", false);
		PlayerPrefsX.SetBool ("dressup_unlock_mascara", false);
	}

	public static void removeads(){
		PlayerPrefsX.SetBool ("removeads", false);
		
	}
	/// <summary>
	/// The per-item resets reuse the same keys. accessory, dress and slipper clear the dressup
	/// eyeshade, liner and mascara keys.
	/// </summary>
	public static void accessory(){
		PlayerPrefsX.SetBool ("dressup_unlock_eyeshade", false);
	}
	public static void blush(){
		PlayerPrefsX.SetBool ("salon_unlock_blush", false);
	}
	public static void dress(){
		PlayerPrefsX.SetBool ("dressup_unlock_liner", false);
	}
	public static void liner(){
		PlayerPrefsX.SetBool ("salon_unlock_liner", false);
	}

	public static void eyeShade(){
		PlayerPrefsX.SetBool ("salon_unlock_eyeshade", false);
	}

	public static void hairStyle(){
		PlayerPrefsX.SetBool ("salon_unlock_hair", false);
	}

	public static void lens(){
		PlayerPrefsX.SetBool ("salon_unlock_lens", false);
	}

	public static void LipStick(){
		PlayerPrefsX.SetBool ("salon_unlock_lipstick", false);
	}

	public static void mascara(){
		PlayerPrefsX.SetBool ("salon_unlock_mascara", false);
	}

	public static void slipper(){
		PlayerPrefsX.SetBool ("dressup_unlock_mascara", false);
	}
	
}
