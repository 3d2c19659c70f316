/*
 * Copies GameManager.currentScore into the label's text every frame.
 */
using UnityEngine;

public class ScoreUpdater : MonoBehaviour 
{
	public UILabel score;
	void Start () 
	{
	
	}

	void Update () 
	{
		score.text = string.Empty+GameManager.Instance.currentScore;		
	}
}
