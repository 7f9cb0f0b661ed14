/*
 * Runs one draining meter, food or pee by its flags, whose value is the y size of a
 * tk2dSlicedSprite from 0 to 100. A repeating invoke every 60 seconds lowers it by yDecrement,
 * updates the percent label and the health bar, and below 40 sends messageName to targetObject. On
 * pause or quit it saves the time and the whole-number value to PlayerPrefs and schedules a local
 * notification. On wake or resume it subtracts minutes away times yDecrement from the saved value.
 * resetTimer refills the meter, fully for pee or by the purchased food amount.
 */
using UnityEngine;
using System;

public class TimerScript : MonoBehaviour {
	
	[Header("Global Variables")]
	
	public GameObject targetObject;
	public string messageName=string.Empty;
	private const string PREF_LAST_MINIMIZED = "lastTimeSaved";
	private const string PREF_LAST_SCALE_VALUE_FOOD = "lastScaleSavedFood";
	private const string PREF_LAST_SCALE_VALUE_PEE = "lastScaleSavedPee";
	private const int TIMER_REPEAT_RATE = 60;	
	private const int TIMER_TIME = 60;
	private const string NextRewardTimePPK = "NEXT_DAILY_REWARD_TIME";
	
	private GameObject notificationMgr;
	
	/// <summary>
	/// Fixed at 100, so yDecrement is the percentage lost per one-minute tick.
	/// </summary>
	private double totalBarValue = 100;	// In %
	public int time; 
	public GameObject text; 										// Just to show values 1% to 100%		
	public bool food;
	public bool pee;
	public double totaltime; 
	public int MinBarLevel;											//when health bar reaches this value notifications
	public int PostMinBarLevelTime;									//time to get notified after health bar reaches MinBarLevel
	public GameObject healthController;
	private float yDecrement;
	
	/// <summary>
	/// timeSavedAlready stops a pause followed by a quit from saving twice, and isValueAlreadGet
	/// stops the restore from running twice until the next save clears it.
	/// </summary>
	private bool timeSavedAlready;
	private bool isValueAlreadGet;
	
	void Start () {
		
		text.GetComponent<Renderer>().sortingOrder=0;
		startTimer();
	}
	
	void Awake(){
		
		// Awake runs before Start, so totaltime must already be set; for example, totaltime 200
		// gives 0.5 per minute, while 0 makes the float division infinite.
		yDecrement = (float)(totalBarValue / totaltime);
		notificationMgr = GameObject.Find("NotificationManager");
		OnCameFromBackgroundOrQuit();
		
	}
	
	void Update () {
	
	}
	
	/*FUnction will be called after TIMER_TIME*/
	void TimerCount()
	{
		Debug.LogError("timer running");
		// Once y reaches zero, the invoke is cancelled and the meter is pinned at 0.
		if(gameObject.GetComponent<tk2dSlicedSprite>().dimensions.y>0){
			time--;
			Debug.LogError("timer running"+time);
			// The meter keeps the fraction, so with yDecrement 0.5, 100 becomes 99.5 and then 99;
			// the label shows the whole part.
			float tempVal=gameObject.GetComponent<tk2dSlicedSprite>().dimensions.y - yDecrement;
			gameObject.GetComponent<tk2dSlicedSprite>().dimensions= new Vector2 (100, tempVal);
			text.GetComponent<TextMesh>().text="" + (int)tempVal +"%";
			updateHealthBar(false);
		}else{
			stopTimer();
			gameObject.GetComponent<tk2dSlicedSprite>().dimensions= new Vector2 (100, 0);
			time=0;
		}
		PlayAnimations();
	}
	
	public void PlayAnimations()
	{
		// Below 40, the pee meter sets the shared isPeeDemanding flag, which then keeps the food
		// meter from sending its message.
		if (this.pee) {
			if (gameObject.GetComponent<tk2dSlicedSprite> ().dimensions.y < 40) {
				ProjectManager.isPeeDemanding = true;
				targetObject.SendMessage(messageName);
			}
		}
		
		if (!ProjectManager.isPeeDemanding) {
			if (this.food) {
				if (gameObject.GetComponent<tk2dSlicedSprite> ().dimensions.y < 40) {
					targetObject.SendMessage (messageName);
				}
			}
		}
	}
	
	public void stopTimer()
	{
		CancelInvoke("TimerCount");
	}
	
	public void resetTimer()
	{
		
		if(pee)
		{
			gameObject.GetComponent<tk2dSlicedSprite>().dimensions= new Vector2 (100, 100);
		}
		
		else
		{
			// Adds foodMeter from the item last stored in ProjectManager.storeItemPurchaseDetail
			// and clamps at 100, so 80 plus 30 gives 100.
			gameObject.GetComponent<tk2dSlicedSprite>().dimensions= new Vector2 (100, gameObject.GetComponent<tk2dSlicedSprite>().dimensions.y + float.Parse(ProjectManager.storeItemPurchaseDetail.foodMeter));
			if(gameObject.GetComponent<tk2dSlicedSprite>().dimensions.y>100)
			{
				gameObject.GetComponent<tk2dSlicedSprite>().dimensions= new Vector2 (100, 100);
			}
		}
		
		time = (int)(totaltime);
		InvokeRepeating("TimerCount",TIMER_TIME,TIMER_REPEAT_RATE);
		
		text.GetComponent<TextMesh>().text= "" + Mathf.RoundToInt(gameObject.GetComponent<tk2dSlicedSprite>().dimensions.y) +"%";
		setLastScaledValue();
		updateHealthBar(false);
		PlayAnimations();
	}
	
	public void startTimer()
	{
		setVisible(true);
		InvokeRepeating("TimerCount",TIMER_TIME,TIMER_REPEAT_RATE);
	}
	
	public void setVisible(bool visible)
	{
		gameObject.SetActive(visible);
	}
	
	public int getTime()
	{
		return time;
	}
	
	
	
	/// <summary>
	/// Reads the text under PREF_LAST_MINIMIZED and returns only the Minutes component of the
	/// elapsed span, which is 0 to 59, not the total.
	/// </summary>
	private int getUpdatedTime()
	{
		
		string datestring = PlayerPrefs.GetString (PREF_LAST_MINIMIZED);
		DateTime lastdate = DateTime.Parse (datestring);
		int minutes = DateTime.Now.Subtract(lastdate).Minutes;
		
		return minutes;
	}
	
	private int getLastScaledValue()
	{
		int value=0;
		if(food)
		{
			value=PlayerPrefs.GetInt(PREF_LAST_SCALE_VALUE_FOOD);
		}
		else if(pee)
		{
			value=PlayerPrefs.GetInt(PREF_LAST_SCALE_VALUE_PEE);
		}
		
		return value;
	}
	
	private void setLastScaledValue()
	{
		if(food)
		{
			// Saved as an int, which drops the fraction, so 99.5 is stored as 99.
			PlayerPrefs.SetInt(PREF_LAST_SCALE_VALUE_FOOD,(int)gameObject.GetComponent<tk2dSlicedSprite>().dimensions.y);
		}
		else if(pee)
		{
			PlayerPrefs.SetInt(PREF_LAST_SCALE_VALUE_PEE,(int)gameObject.GetComponent<tk2dSlicedSprite>().dimensions.y);
		}
	}
	
	public void updateHealthBar(bool camefromBg)
	{
		healthController.GetComponent<HealthController>().updateHealthBarStatus(camefromBg);
	}
	
	void OnApplicationPause(bool isGamePause)
	{
		if (isGamePause){					/*Game paused */
			
			if(!timeSavedAlready)
			{
				isValueAlreadGet=false;
				timeSavedAlready=true;
				
				StoreNextRewardTime(DateTime.Now);
				setLastScaledValue();
				
				if(food)
				{
					// The notification fires after the minutes timeToGetNotified predicts until
					// the meter reaches MinBarLevel.
					notificationMgr.GetComponent<NotificationManager>().TriggerNotifications(TimeSpan.FromMinutes(timeToGetNotified()), "Your Rolo is Hungry Feed Him Now");
				}
				else
				{
					notificationMgr.GetComponent<NotificationManager>().TriggerNotifications(TimeSpan.FromMinutes(timeToGetNotified()), "Its Nature Call! Take Rolo to The Washroom");
				}
				
				// This flag tells OnCameFromBackgroundOrQuit that a saved time and value exist to
				// restore from.
				PlayerPrefs.SetInt("dateSaved",1);
			}
			
		}else{											/* Game resumed */
			
			OnCameFromBackgroundOrQuit();
				
		}
	}
	
	/*Called when came from background or quit*/
	private void OnCameFromBackgroundOrQuit()
	{
		if(PlayerPrefs.GetInt("dateSaved")==1)
		{
			if(!isValueAlreadGet)
			{
				isValueAlreadGet=true;
				timeSavedAlready=false;
				
				int lastValue=getLastScaledValue();
				
				string val = PlayerPrefs.GetString(NextRewardTimePPK, "");
				// The time was written by StoreNextRewardTime as DateTime.ToBinary text, so
				// FromBinary reverses it, including its kind.
				DateTime time = DateTime.FromBinary(Convert.ToInt64(val));
				TimeSpan timeAfterLastSave = DateTime.Now.Subtract(time);
				
				// For example, last value 80, 30 minutes away and yDecrement 0.5 give 80 - 15 =
				// 65; the int cast truncates, and results at or below zero clamp to 0.
				int currentVal=(int)(lastValue- (timeAfterLastSave.TotalMinutes * yDecrement));
				
				if(currentVal<=0)
				{
					currentVal=0;
					gameObject.GetComponent<tk2dSlicedSprite>().dimensions= new Vector2 (100, 0);
				}
				
				text.GetComponent<TextMesh>().text="" + currentVal + "%";
				gameObject.GetComponent<tk2dSlicedSprite>().dimensions= new Vector2 (100, currentVal);
				
				updateHealthBar(true);
				PlayAnimations();

				// The player is back, so pending reminders are cleared; the next pause or quit
				// schedules fresh ones.
				notificationMgr.GetComponent<NotificationManager>().CancelAll();
				Debug.LogError("time passed in minutes---"+timeAfterLastSave.Minutes+"----total minutes----"+timeAfterLastSave.TotalMinutes+"----second----"+timeAfterLastSave.Seconds+"----- total seconds-----"+timeAfterLastSave.TotalSeconds);
			}
			
		}else{
			PlayAnimations();
		}
	}
	
	void OnApplicationQuit()
	{
		if(!timeSavedAlready)
		{
			isValueAlreadGet=false;
			timeSavedAlready=true;
			
			StoreNextRewardTime(DateTime.Now);
			setLastScaledValue();
			
			if(food)
			{
				notificationMgr.GetComponent<NotificationManager>().TriggerNotifications(TimeSpan.FromMinutes(timeToGetNotified()), "Your Rolo is Hungry Feed Him Now");
			}
			else
			{
				notificationMgr.GetComponent<NotificationManager>().TriggerNotifications(TimeSpan.FromMinutes(timeToGetNotified()), "Its Nature Call! Take Rolo to The Washroom");
			}
			
			PlayerPrefs.SetInt("dateSaved",1);
		}
	}
	
	private int timeToGetNotified()
	{
		// Minutes until MinBarLevel is reached: y 70, MinBarLevel 40 and yDecrement 0.5 give 60.
		// At or below the level the result is not positive, so PostMinBarLevelTime is used
		// instead.
		int minToGetNotified = Mathf.RoundToInt((gameObject.GetComponent<tk2dSlicedSprite>().dimensions.y-MinBarLevel) / yDecrement);
		
		if(minToGetNotified>0)
		{
			return minToGetNotified;
		}
		
		return PostMinBarLevelTime;
	}
	
	#region DateTimes
	
	public DateTime NextRewardTime
	{
		get
		{
			return GetNextRewardTime();
		}
	}
	
	private DateTime GetNextRewardTime()
	{
		
		// With nothing saved, the current time is returned, so TimeUntilReward comes out near
		// zero.
		string val = PlayerPrefs.GetString(NextRewardTimePPK, "");
		if (!string.IsNullOrEmpty(val))
		{
			return DateTime.FromBinary(Convert.ToInt64(val));
		}
		else
		{
			return DateTime.Now;
		}
	}
	private void StoreNextRewardTime(DateTime time)
	{
		PlayerPrefs.SetString(NextRewardTimePPK, time.ToBinary().ToString());
		PlayerPrefs.Save();
	}
	
	private void saveCurrentDate(DateTime time)
	{
		PlayerPrefs.SetString(PREF_LAST_MINIMIZED, time.ToBinary().ToString());
		PlayerPrefs.Save();
	}
	
	public TimeSpan TimeUntilReward
	{
		get
		{
			// Stored time minus now, which turns negative once that time has passed.
			return NextRewardTime.Subtract(DateTime.Now);
		}
	}
	
	#endregion
}
