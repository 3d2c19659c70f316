// Stand-in for the phone's native alert dialog: it writes the prompt and its two buttons as one line.
using System;
using UnityEngine;

public class DialogScript : MonoBehaviour
{
	private static DialogScript instance;
	public static DialogScript Instance
	{
		get{ return instance;}
		set{instance = value;}
	}

	void Start()
	{
		instance = this;
	}

	public void AlertView(string title, string yes, string no)
	{
		Console.WriteLine("dialog: " + title + " [" + yes + "] [" + no + "]");
	}
}
