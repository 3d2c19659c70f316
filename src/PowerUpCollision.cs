/*
 * When an object whose name contains "Player" enters the trigger, it turns on power mode and saves
 * gameSpeed and obstacleInterval into GameManager's temp fields. It then shortens bonusInterval to
 * 0.2 s, plays two sounds and destroys itself.
 */
using UnityEngine;

public class PowerUpCollision : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
	{
		if(other.transform.name.Contains("Player"))
		{
			GameManager.Instance.powerMode = true;
			GameManager.Instance.tempGameSpeed = GameManager.Instance.gameSpeed;
			GameManager.Instance.tempObstacleInterval = GameManager.Instance.obstacleInterval;
			GameManager.Instance.bonusInterval = 0.2f;
			SoundManager.Instance.bonus.Play();
			SoundManager.Instance.bonus2.Play();
			Destroy(gameObject);
		}
	}
}
