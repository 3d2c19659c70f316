/*
 * Singleton that spawns obstacle runs, bonuses and floating score popups as children of its own
 * GameObject. Update counts down a timer picked at random from obsTimer. At zero it picks one of
 * ten patterns, spawns the first obstacle at once and queues the rest with Invoke, ending with
 * ObstacleCreated. Between runs, one bonus is created whenever createBonus and obstacleEnded are
 * both set, and CreateBonus re-arms createBonus later through AllowBonus. All spawning reads
 * GameManager's gamePaused, playerDied, powerMode and powerScore flags.
 */
using UnityEngine;

public class ObstacleCreator : MonoBehaviour 
{
	/// <summary>
	/// Assigned in Start, so Instance stays null until this component has started.
	/// </summary>
	private static ObstacleCreator instance;
	public static ObstacleCreator Instance 
	{
		get{ return instance;}
		set{instance = value;}
	}
	
	public GameObject left;
	public GameObject right;
	public GameObject left2;
	public GameObject right2;

	public GameObject[] bonuses;
	public GameObject bonus2;
	public GameObject powerUp;

	public GameObject plusOne;
	public GameObject plusThree;

	/// <summary>
	/// Seconds between obstacle runs; Start and every later run pick one at random.
	/// </summary>
	private float[] obsTimer = new float[]{5f,5.5f,6f,6.5f,7f};
	/// <summary>
	/// Countdown in seconds to the next run; Update subtracts Time.deltaTime each unpaused frame.
	/// </summary>
	private float obsTimerTemp;
	/// <summary>
	/// True while no run is in progress. It is cleared when a run starts and set again by
	/// ObstacleCreated, or early by CreateLeft or CreateRight when power mode skips a spawn.
	/// </summary>
	private bool obstacleEnded;
	private int indexObs;

	/// <summary>
	/// Allows one bonus; cleared after each bonus and set again by AllowBonus.
	/// </summary>
	private bool createBonus;
	/// <summary>
	/// Holds the last instantiated object and is shared by every spawn method.
	/// </summary>
	private GameObject temp;

	/// <summary>
	/// The cast in Update takes Random.Range(0,10), which yields 0 to 9 for ints, so member order
	/// decides which pattern each number gives.
	/// </summary>
	private enum OBSTACLETYPE{LEFT,RIGHT,LEFT2,RIGHT2,LEFT3,RIGHT3,LEFTRIGHT1,RIGHTLEFT1, LEFTRIGHT2,RIGHTLEFT2};
	private OBSTACLETYPE obstacle;

	void Start () 
	{
		instance = this;
		FullScreenAd.Instance.ShowFullScreenAd();
		createBonus = true;
		obstacleEnded = true;
		// Integer Random.Range excludes the maximum, so the index is always 0 to obsTimer.Length -
		// 1.
		indexObs = Random.Range(0,obsTimer.Length);
		obsTimerTemp = obsTimer[indexObs];
	}

	void Update () 
	{
		// Countdown and new runs stop while paused or after death; Invoke calls already queued are
		// not cancelled here.
		if(!GameManager.Instance.gamePaused && !GameManager.Instance.playerDied)
		{
			if(obsTimerTemp > 0)
			{
				obsTimerTemp -= Time.deltaTime;
			
				// No bonus is started once 0.5 s or less remain, so a bonus never spawns right
				// before a run begins.
				if(obsTimerTemp > 0.5f)
				{
					if(createBonus && obstacleEnded)
					{
						CreateBonus();
						createBonus = false;
					}
				}
			}else
			{
				// Picked before the run is scheduled, so the next countdown runs alongside the
				// Invoke chain.
				indexObs = Random.Range(0,obsTimer.Length);
				obsTimerTemp = obsTimer[indexObs];
				obstacle = (OBSTACLETYPE)Random.Range(0,10);
				obstacleEnded = false;
				// Each pattern spawns one obstacle now and queues the rest at one, two or three
				// times obstacleInterval, then ObstacleCreated one interval after the last. For
				// example, with an interval of 1 s, LEFTRIGHT2 spawns left at 0, right at 1, left
				// at 2, right at 3 and ends the run at 4.
				if(obstacle == OBSTACLETYPE.LEFT)
				{
					CreateLeft();
					Invoke("ObstacleCreated",GameManager.Instance.obstacleInterval);
				}else if(obstacle == OBSTACLETYPE.RIGHT)
				{
					CreateRight();
					Invoke("ObstacleCreated",GameManager.Instance.obstacleInterval);
				
				}else if(obstacle == OBSTACLETYPE.LEFT2)
				{
					CreateLeft();
					Invoke("CreateLeft",GameManager.Instance.obstacleInterval);
					Invoke("ObstacleCreated",GameManager.Instance.obstacleInterval*2);
				}else if(obstacle == OBSTACLETYPE.RIGHT2)
				{
					CreateRight();
					Invoke("CreateRight",GameManager.Instance.obstacleInterval);
					Invoke("ObstacleCreated",GameManager.Instance.obstacleInterval*2);
				}else if(obstacle == OBSTACLETYPE.LEFT3)
				{
					CreateLeft();
					Invoke("CreateLeft",GameManager.Instance.obstacleInterval);
					Invoke("CreateLeft",GameManager.Instance.obstacleInterval*2);
					Invoke("ObstacleCreated",GameManager.Instance.obstacleInterval*3);
				}else if(obstacle == OBSTACLETYPE.RIGHT3)
				{
					CreateRight();
					Invoke("CreateRight",GameManager.Instance.obstacleInterval);
					Invoke("CreateRight",GameManager.Instance.obstacleInterval*2);
					Invoke("ObstacleCreated",GameManager.Instance.obstacleInterval*3);
				}else if(obstacle == OBSTACLETYPE.LEFTRIGHT1)
				{
					CreateLeft();
					Invoke("CreateRight",GameManager.Instance.obstacleInterval);
					Invoke("ObstacleCreated",GameManager.Instance.obstacleInterval*2);
				}else if(obstacle == OBSTACLETYPE.RIGHTLEFT1)
				{
					CreateRight();
					Invoke("CreateLeft",GameManager.Instance.obstacleInterval);
					Invoke("ObstacleCreated",GameManager.Instance.obstacleInterval*2);
				}else if(obstacle == OBSTACLETYPE.LEFTRIGHT2)
				{
					CreateLeft();
					Invoke("CreateRight",GameManager.Instance.obstacleInterval);
					Invoke("CreateLeft",GameManager.Instance.obstacleInterval*2);
					Invoke("CreateRight",GameManager.Instance.obstacleInterval*3);
					Invoke("ObstacleCreated",GameManager.Instance.obstacleInterval*4);
				}else if(obstacle == OBSTACLETYPE.RIGHTLEFT2)
				{
					CreateRight();
					Invoke("CreateLeft",GameManager.Instance.obstacleInterval);
					Invoke("CreateRight",GameManager.Instance.obstacleInterval*2);
					Invoke("CreateLeft",GameManager.Instance.obstacleInterval*3);
					Invoke("ObstacleCreated",GameManager.Instance.obstacleInterval*4);
				}
				
			}
		}
	}


	//OBSTACLES
	public void CreateLeft()
	{
		// Spawns left or left2 with even odds. When paused it does nothing. In power mode nothing
		// spawns and obstacleEnded is set at once, so bonuses can resume before the queued
		// ObstacleCreated fires.
		if(!GameManager.Instance.gamePaused)
		{
			if(!GameManager.Instance.powerMode)
			{
				int rand = Random.Range (0, 2);
			
				if(rand == 0)
				{
					temp =(GameObject)Instantiate(left);
				}else if(rand == 1)
				{
					temp =(GameObject)Instantiate(left2);
				}
				// Setting parent keeps the world scale, so localScale is reset to 1 to match this
				// object's scale.
				temp.transform.parent = gameObject.transform;
				temp.transform.localScale = new Vector3(1,1,1);
			}else
			{
				obstacleEnded = true;
			}	
		}
	}
	public void CreateRight()
	{
		// Same as CreateLeft, using the right and right2 prefabs.
		if(!GameManager.Instance.gamePaused)
		{
			if(!GameManager.Instance.powerMode)
			{
				
				int rand = Random.Range (0, 2);
				
				if(rand == 0)
				{
					temp =(GameObject)Instantiate(right);
				}else if(rand == 1)
				{
					temp =(GameObject)Instantiate(right2);
				}
				temp.transform.parent = gameObject.transform;
				temp.transform.localScale = new Vector3(1,1,1);
			}else
			{
				obstacleEnded = true;
			}
		}
	}
	//BONUSES
	public void CreateBonus()
	{

		if(!GameManager.Instance.gamePaused)
		{
			// Once powerScore reaches minBonusCounter, a power-up is placed in the centre lane and
			// clockCreated is set instead of a normal bonus.
			if(GameManager.Instance.powerScore >= GameManager.Instance.minBonusCounter)
			{
				temp =(GameObject)Instantiate(powerUp);
				temp.transform.parent = gameObject.transform;
				temp.transform.localScale = new Vector3(1,1,1);
				temp.GetComponent<UIAnchor>().relativeOffset.x = 0;
				GameManager.Instance.clockCreated = true;
			}else
			{
				// Picks the lane: 0 gives offset 0, 1 gives 0.25 and 2 gives -0.25, matching the
				// player's ±0.25 lane offsets.
				int rand = Random.Range(0,3);

				if(GameManager.Instance.powerMode)
				{
					temp = (GameObject)Instantiate(bonus2);
				}else
				{
					// bonuses must hold at least one prefab for this index to be valid.
					temp = (GameObject)Instantiate(bonuses[Random.Range(0,bonuses.Length)]);
				}

				temp.transform.parent = gameObject.transform;
				temp.transform.localScale = new Vector3(1,1,1);
			
				if(rand == 0)
				{
					temp.GetComponent<UIAnchor>().relativeOffset.x = 0;
				}else if(rand == 1)
				{
					temp.GetComponent<UIAnchor>().relativeOffset.x = 0.25f;
				} else if(rand == 2)
				{
					temp.GetComponent<UIAnchor>().relativeOffset.x = -0.25f;
				}
			}
		}
		// Queued even when paused, so createBonus is re-armed after bonusInterval whether or not
		// anything spawned.
		Invoke("AllowBonus",GameManager.Instance.bonusInterval);
	}

	//PLUS ONE/THREE
	public void CreatePlusOne(Vector3 pos)
	{
		// Spawns a +1 popup at pos and tweens it from pos to 300 units higher. localPosition is
		// set before parenting, while the object has no parent.
		if(!GameManager.Instance.gamePaused)
		{
			temp =(GameObject)Instantiate(plusOne);
			temp.transform.localPosition = pos;
			temp.GetComponent<TweenPosition>().from = pos;
			temp.GetComponent<TweenPosition>().to = new Vector3(pos.x,pos.y+300,pos.z);
			
			temp.transform.parent = gameObject.transform;
			temp.transform.localScale = new Vector3(1,1,1);
		}
	}
	public void CreatePlusThree(Vector3 pos)
	{
		// Same as CreatePlusOne, using the plusThree prefab.
		if(!GameManager.Instance.gamePaused)
		{
			temp =(GameObject)Instantiate(plusThree);
			temp.transform.localPosition = pos;
			temp.GetComponent<TweenPosition>().from = pos;
			temp.GetComponent<TweenPosition>().to = new Vector3(pos.x,pos.y+300,pos.z);
			
			temp.transform.parent = gameObject.transform;
			temp.transform.localScale = new Vector3(1,1,1);
		}
	}
	public void AllowBonus()
	{
		createBonus = true;
	}
	public void ObstacleCreated()
	{
		obstacleEnded = true;
	}
}
