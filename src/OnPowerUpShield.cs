/*
 * Each frame, shows the shield object only while GameManager reports power mode.
 */
using UnityEngine;

public class OnPowerUpShield : MonoBehaviour
{
	public GameObject shield;
	
	void Update()
	{
		if (GameManager.Instance.powerMode)
		{
			shield.SetActive(true);
		}
		else
		{
			shield.SetActive(false);
		}
	}
}
