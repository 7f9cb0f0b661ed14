/*
 * Fills a loading bar by a tenth per second. After four seconds a coroutine forces the bar full,
 * waits one more second, then loads scene index 1 asynchronously.
 */
using UnityEngine;
using System.Collections;

public class LoadingScene : MonoBehaviour {

	public GameObject bar;
	// Use this for initialization
	void Start () {
		StartCoroutine(LevelStart());
	}
	
	// Update is called once per frame
	void Update () {
		bar.GetComponent<UnityEngine.UI.Image> ().fillAmount += Time.deltaTime/10;
	}
	IEnumerator LevelStart () {
		yield return new WaitForSeconds(3.5f);
		yield return new WaitForSeconds(0.5f);
		bar.GetComponent<UnityEngine.UI.Image> ().fillAmount =1;
		yield return new WaitForSeconds(1.0f);
		Application.LoadLevelAsync(1);
	}
}
