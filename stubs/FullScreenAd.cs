// Stand-in for the ad network's full-screen ad: it writes one line where the ad would show.
using System;
using UnityEngine;

public class FullScreenAd : MonoBehaviour
{
	private static FullScreenAd instance;
	public static FullScreenAd Instance
	{
		get{ return instance;}
		set{instance = value;}
	}

	/// <summary>
	/// Set in Awake, since ObstacleCreator.Start asks for it.
	/// </summary>
	void Awake()
	{
		instance = this;
	}

	public void ShowFullScreenAd()
	{
		Console.WriteLine("ad: full-screen ad");
	}
}
