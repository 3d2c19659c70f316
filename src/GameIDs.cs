using UnityEngine;

/// <summary>
/// Remembers whether the player has rated the game.
/// </summary>
public class GameIDs : MonoBehaviour
{
	private static GameIDs instance;
	public static GameIDs Instance
	{
		get{ return instance;}
		set{instance = value;}
	}

	public bool RatedGame;

	void Start()
	{
		instance = this;
	}
}
