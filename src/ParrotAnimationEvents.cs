/*
 * Holds handlers that play named audio sources and clear Animator parameters at points in the
 * parrot's clips. They also hand the running timer between the food and pee bars: onEatingStart
 * stops and resets the food timer and starts the pee bar, and onRelaxAnimationStart with 1 does
 * the reverse and clears ProjectManager.isPeeDemanding. The stamina-end handlers set mediation to
 * 1 for food or 2 for pee.
 */
using UnityEngine;

public class ParrotAnimationEvents : MonoBehaviour {
	public GameObject foodBar;
	public GameObject peebar;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void onPunchComplete(){
		gameObject.GetComponent<Animator>().SetBool("Punch",false);
	}
	public void onHappy(){
		GameObject.Find ("happy").GetComponent<AudioSource>().Play();
	}
	public void onHungry(){
		GameObject.Find("hungry").GetComponent<AudioSource>().Play();
	}
	public void onPunchCompleteAgain(){
		// Integer Random.Range leaves out the top value, so one of hit1 to hit3 plays.
		int random = Random.Range(1,4);
		GameObject.Find("hit"+random).GetComponent<AudioSource>().Play();
		GameObject.Find("slap").GetComponent<AudioSource>().Play();
		gameObject.GetComponent<Animator>().SetBool("Punch",false);
		gameObject.GetComponent<Animator>().SetBool("punchAgain",false);
	}
	public void onEatingStart(){
		gameObject.GetComponent<Animator>().SetBool("eating",false);
		GameObject.Find("eating").GetComponent<AudioSource>().Play();
		foodBar.GetComponent<TimerScript>().stopTimer();
		foodBar.GetComponent<TimerScript>().resetTimer();
		peebar.GetComponent<TimerScript>().PlayAnimations();
	}
	public void onPeeDemand(){
		// This picks peeDemand1 or peeDemand2, and onHappyAnimation picks excited1 or excited2 the
		// same way.
		GameObject.Find("peeDemand"+Random.Range(1,3)).GetComponent<AudioSource>().Play();
	}
	public void onRelaxAnimationStart(int i){
		// Any other value of i does nothing.
		if(i==1){
		GameObject.Find("relax").GetComponent<AudioSource>().Play();
		ProjectManager.isPeeDemanding = false;
		peebar.GetComponent<TimerScript>().stopTimer();
		peebar.GetComponent<TimerScript>().resetTimer();
		foodBar.GetComponent<TimerScript>().PlayAnimations();
		}
	}
	public void onHappyAnimation(){
		gameObject.GetComponent<Animator>().SetBool("happy",false);
		GameObject.Find("win").GetComponent<AudioSource>().Play();
		GameObject.Find("excited"+Random.Range(1,3)).GetComponent<AudioSource>().Play();
	}
	public void onFoodStaminaEnd(){
		gameObject.GetComponent<Animator>().SetInteger ("mediation", 1);
		gameObject.GetComponent<Animator>().SetBool ("Mediation", true);
	}
	public void onPeeStaminaEnd(){
		gameObject.GetComponent<Animator>().SetInteger ("mediation", 2);
		gameObject.GetComponent<Animator>().SetBool ("Mediation", true);
	}
	public void onIdleAnimation(int i){
		// An idle sound plays only when neither the pee sound nor the eating sound is playing, and
		// otherwise all three idle sounds are stopped.
		if(!GameObject.Find("pee").GetComponent<AudioSource>().isPlaying && !GameObject.Find("eating").GetComponent<AudioSource>().isPlaying){
		GameObject.Find("idle"+i).GetComponent<AudioSource>().Play();
		}
		else{
			GameObject.Find("idle1").GetComponent<AudioSource>().Stop();
			GameObject.Find("idle2").GetComponent<AudioSource>().Stop();
			GameObject.Find("idle3").GetComponent<AudioSource>().Stop();
		}
		// idle is cleared in both branches, so a later nonzero value set on the Animator starts a
		// fresh idle.
		gameObject.GetComponent<Animator>().SetInteger("idle",0);
	}
}
