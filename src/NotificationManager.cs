/*
 * Schedules Android local notifications when the app pauses and cancels them all when it resumes.
 * Each FireNotifcations entry gives candidate texts, one picked at random, and a delay in days,
 * hours and minutes that is converted to seconds.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
[Serializable]
public class FireNotifcations
{
	[Tooltip("The Text You want to show in Notifcatio")]
	public List<string> notifcationText;

	[Tooltip("How Many Days")]
	public int day;
	[Tooltip("How Many Hours")]
	public int hours;
	[Tooltip("How Many Minutes")]
	public int min;
}
public class NotificationManager : MonoBehaviour {
	public List<FireNotifcations> notifications;

	public string notifcationTitle = "GameName";
	void Start () {
	
	}
	void TriggerNotifications(){
		foreach(FireNotifcations fireNotifcations in notifications){
			// The integer Random.Range excludes its maximum, so the index runs from 0 to Count
			// minus 1.
			AndroidNotificationManager.instance.ScheduleLocalNotification (notifcationTitle, fireNotifcations.notifcationText [UnityEngine.Random.Range(0,fireNotifcations.notifcationText.Count)], getTime(fireNotifcations));
		}
	}
	public void CancelAll(){
		AndroidNotificationManager.instance.CancelAllLocalNotifications ();
	}
	void Update () {
	
	}
	int getSecondFromHour(int hour){
		hour *= (60 * 60);
		return hour;
	}
	int getSecondFromDay(int day){
		day = day * 60 * 60 * 24;
		return day;
	}
	int getSecondFromMinute(int minutes){
		minutes *= 60;
		return minutes;
	}
	int getTime(FireNotifcations notif){
		// For example, 1 day, 2 hours and 30 minutes give 86400 + 7200 + 1800 = 95400 seconds.
		int sum = (getSecondFromDay(notif.day)) + (getSecondFromHour(notif.hours)) + (getSecondFromMinute(notif.min));
		return sum;
	}
	/// <summary>
	/// Resuming cancels every scheduled notification, including ones added through the TimeSpan
	/// overload.
	/// </summary>
	void OnApplicationPause(bool ispause){
				if (ispause) {
						TriggerNotifications ();
				} else {
						CancelAll ();
				}
	}
	int getTime(TimeSpan time){
		// The cast drops fractional seconds, so 90.9 becomes 90.
		return (int) time.TotalSeconds ;
	}
	public void TriggerNotifications (TimeSpan totalTime,string text)	{
		AndroidNotificationManager.instance.ScheduleLocalNotification (notifcationTitle, text, getTime(totalTime));
	}
}
