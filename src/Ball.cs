/*
 * Plays a collision sound chosen by the sprite's name and steers the ball off the rackets. On each
 * 2D collision the AudioSource clip and pitch are set from the sprite name and played. If the
 * other object is named RacketLeft or RacketRight, the velocity is rebuilt from hitFactor, so the
 * point of impact on the racket sets the bounce angle.
 */
using UnityEngine;

public class Ball : MonoBehaviour {

	public AudioClip[] soundClips;
	public float speed = 30f;


	void Start () {	
	}

	/// <summary>
	/// Gives the ball's height above the racket centre as a fraction of racket height, so a ball
	/// centre level with the top edge gives 0.5; for example, ball y 3, racket y 2 and height 4
	/// give 0.25.
	/// </summary>
	float hitFactor(Vector2 ballPos, Vector2 racketPos, float racketHeight) {
		// ascii art:
		//
		// 1 -|     /
		// 0 -| [][]
		//-1 -|_/____|____|____|____|__
		//    -1    -0.5  0   0.5   1
		return (ballPos.y - racketPos.y) / racketHeight;
		
	}


	void OnCollisionEnter2D(Collision2D col){
		// soundClips needs at least two entries; index 0 is used only for sprites matching none of
		// the names.
		gameObject.GetComponent<AudioSource>().clip = soundClips[1];
		
		if(gameObject.GetComponent<SpriteRenderer>().sprite.name.Contains("coco")){
			gameObject.GetComponent<SpriteRenderer>().enabled = false;
			// Needs at least one child object.
			gameObject.transform.GetChild(0).gameObject.SetActive(true);
		}else if(gameObject.GetComponent<SpriteRenderer>().sprite.name.Contains("Toy2")){
			
			gameObject.GetComponent<AudioSource> ().pitch = UnityEngine.Random.Range(0.2f,0.7f);
			
		}else if(gameObject.GetComponent<SpriteRenderer>().sprite.name.Contains("Toy1") || gameObject.GetComponent<SpriteRenderer>().sprite.name.Contains("Toy3")){
			
			gameObject.GetComponent<AudioSource> ().pitch = UnityEngine.Random.Range(1f,1.5f);
			
		}
		else{
			gameObject.GetComponent<AudioSource>().clip = soundClips[0];
		}
		
			gameObject.GetComponent<AudioSource> ().Play ();
		if (col.gameObject.name == "RacketLeft") {
			float y = hitFactor(transform.position , col.transform.position , col.collider.bounds.size.y);
			// An x of 1 sends the ball away from the left racket, and normalizing keeps the speed
			// fixed whatever y is; for y 0.25 this gives about (0.97, 0.24) times 30.
			Vector2 dir = new Vector2(1,y).normalized;
			GetComponent<Rigidbody2D>().velocity = dir * speed;
						
				} 
		if (col.gameObject.name == "RacketRight") {
			float y = hitFactor(transform.position , col.transform.position , col.collider.bounds.size.y);
			Vector2 dir = new Vector2(-1,y).normalized;
			GetComponent<Rigidbody2D>().velocity = dir * speed;
			
		}
	}
}
