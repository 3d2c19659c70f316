/*
 * Each time it is enabled, shows the pause screen if the game is paused and otherwise the finish
 * screen, raising the rating dialog whenever GameIDs reports the game as not yet rated.
 */
using UnityEngine;

public class ScreenSections : MonoBehaviour 
{
	public GameObject pauseScreen;
	public GameObject finishScreen;

	void OnEnable()
	{

		if(GameManager.Instance.gamePaused)
		{
			pauseScreen.SetActive(true);
			finishScreen.SetActive(false);
		
		}else
		{

			pauseScreen.SetActive(false);
			finishScreen.SetActive(true);
			if(!GameIDs.Instance.RatedGame)
			{
				DialogScript.Instance.AlertView("Do you like Candy Rush?","Yes","No");
			}
		}
	}
}
