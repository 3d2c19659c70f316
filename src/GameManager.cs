using UnityEngine;

/// <summary>
/// Holds the game's state, score and timing, and keeps the screens object on while the game is
/// paused or finished, so that ScreenSections shows the right screen.
/// </summary>
public class GameManager : MonoBehaviour
{
	private static GameManager instance;
	public static GameManager Instance
	{
		get{ return instance;}
		set{instance = value;}
	}

	public GameObject screens;

	public bool gamePaused;
	public bool playerDied;
	public bool powerMode;
	public bool clockCreated;
	public bool showFinal;

	public int currentScore;
	public int powerScore;
	public int minBonusCounter = 10;

	public float gameSpeed = 1f;
	public float tempGameSpeed;
	public float obstacleInterval = 0.8f;
	public float tempObstacleInterval;
	public float bonusInterval = 1f;

	void Start()
	{
		instance = this;
	}

	void Update()
	{
		screens.SetActive(gamePaused || showFinal);
	}
}
