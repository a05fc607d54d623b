/*
 * Moves a bomb along its local -z axis at 7 units per second and removes it once its y passes
 * WorldCoordHeight plus 3. Hitting a Turtle or Bullet instead gives the player 5 points and spawns
 * an explosion. Every removal decrements the player's numBomb.
 */
using UnityEngine;

public class Bomb : MonoBehaviour {


	private float speed = 7.0f;
	public Octopus player;
	
	// Update is called once per frame
	void Update () 
	{
		transform.Translate(new Vector3(0f,0f,-speed *Time.deltaTime));
		if(transform.position.y > Constants.WorldCoordHeight+3f)
		{   Destroy(gameObject);
			player.numBomb--;

		}
	}

	public GameObject explosionPrefab;

	void OnTriggerEnter(Collider obj) {
		if(obj.gameObject.CompareTag("Turtle")) 
		{
			player.updateScoreBy (5);
			Instantiate(explosionPrefab, this.transform.position, Quaternion.identity);
			Destroy(gameObject);
			player.numBomb-=1;

		}

		if(obj.gameObject.CompareTag("Bullet")) 
		{
			player.updateScoreBy (5);
			Instantiate(explosionPrefab, this.transform.position, Quaternion.identity);
			Destroy(gameObject);
			player.numBomb-=1;
		}

	}
}
