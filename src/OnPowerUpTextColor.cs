/*
 * Each frame, eases the UITexture colour toward tintColor in power mode and back toward white
 * otherwise, with Time.deltaTime as the lerp factor.
 */
using UnityEngine;

public class OnPowerUpTextColor : MonoBehaviour
{
	public Color tintColor;

	void Update()
	{
		if (GameManager.Instance.powerMode)
		{
			GetComponent<UITexture>().color = Color.Lerp(GetComponent<UITexture>().color, tintColor, Time.deltaTime);
		}
		else
		{
			GetComponent<UITexture>().color = Color.Lerp(GetComponent<UITexture>().color, Color.white, Time.deltaTime);
		}
	}
}
