/*
 * Holds three AudioSource fields and, once its Start has run, makes itself reachable through the
 * static Instance.
 */
using UnityEngine;

/// <summary>
/// Holds the game's sounds.
/// </summary>
public class SoundManager : MonoBehaviour
{
	private static SoundManager instance;
	public static SoundManager Instance
	{
		get{ return instance;}
		set{instance = value;}
	}

	public AudioSource jump;
	public AudioSource bonus;
	public AudioSource bonus2;

	void Start()
	{
		instance = this;
	}
}
