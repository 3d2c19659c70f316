/*
 * Singleton that moves the player sprite between two lanes and plays its fall on death. A tap or
 * Space while resting starts a jump to the other lane, and RunAgain lands it on nextSide. When
 * playerHit becomes true, Update sets playerDied and halves gameSpeed once. goDown then slides the
 * sprite toward the centre and down to maxDown, sets showFinal and destroys the player.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour 
{
	private static PlayerController instance;
	public static PlayerController Instance
	{
		get{return instance;}
		set{instance = value;}
	}

	public GameObject player;
	/// <summary>
	/// 2 means resting on the right lane, 1 on the left lane, and 0 mid-jump, when input is
	/// ignored.
	/// </summary>
	private int playerSide;
	private int nextSide;
	private bool goLeft;
	private bool goRight;
	private bool goDown;

	private float maxJump;
	private float maxDown;

	[HideInInspector]
	public bool playerHit;

	void Start () 
	{
		instance = this;
		Application.targetFrameRate = 60;

		playerSide = 2;
		goLeft = false;
		goRight = false;
		goDown = false;
		playerHit = false;
		maxDown = -1f;
		maxJump = 0.25f;
		// Starts on the right lane at +0.25, matching playerSide 2.
		player.GetComponent<UIAnchor>().relativeOffset.x = maxJump;
	}
	

	void Update () 
	{
		if(!GameManager.Instance.gamePaused)
		{
			if(player != null)
			{
				player.GetComponent<UISpriteAnimation>().enabled = true;
			}
			// playerHit is cleared in the same frame, so the death setup and the speed halving run
			// only once per hit.
			if(playerHit)
			{
				player.GetComponent<UISpriteAnimation>().namePrefix = "Jump";
				player.GetComponent<UISpriteAnimation>().framesPerSecond = 20;
				player.GetComponent<UISpriteAnimation>().Reset();
				playerHit = false;
				goLeft = false;
				goRight = false;
				goDown = true;
				GameManager.Instance.playerDied = true;
				GameManager.Instance.gameSpeed = GameManager.Instance.gameSpeed/2;
				
			}else
			{
				if(!GameManager.Instance.playerDied)
				{
					// && binds tighter than ||, so Space always counts, while a click counts only
					// below three quarters of the screen height. With integer division, a height
					// of 1080 gives 1080/4*3 = 810, measured from the bottom.
					if(Input.GetKeyDown(KeyCode.Space) || 
					  Input.GetKeyDown(KeyCode.Mouse0) && Input.mousePosition.y < Screen.height/4*3 )
					{
						if(playerSide == 2)
						{
							player.GetComponent<UISpriteAnimation>().namePrefix = "Jump";
							player.GetComponent<UISpriteAnimation>().framesPerSecond = 20;
							player.GetComponent<UISprite>().flip = UIBasicSprite.Flip.Horizontally;
							player.GetComponent<UISpriteAnimation>().Reset();
							playerSide = 0;
							nextSide =1;
							goLeft = true;
							SoundManager.Instance.jump.Play();
						}else if(playerSide == 1)
						{
							player.GetComponent<UISpriteAnimation>().namePrefix = "Jump";
							player.GetComponent<UISpriteAnimation>().framesPerSecond = 20;
							player.GetComponent<UISprite>().flip = UIBasicSprite.Flip.Nothing;
							player.GetComponent<UISpriteAnimation>().Reset();
							playerSide = 0;
							nextSide = 2;
							goRight = true;
							SoundManager.Instance.jump.Play();
						}
					}
				}
				if(goLeft)
				{
					// Moves 2 offset units per second, so crossing from 0.25 to -0.25 takes about
					// 0.25 s; the else branch snaps to the lane and lands.
					if(player.GetComponent<UIAnchor>().relativeOffset.x > -maxJump)
						player.GetComponent<UIAnchor>().relativeOffset.x -= Time.deltaTime*2;
					else
					{
						player.GetComponent<UIAnchor>().relativeOffset.x = -maxJump;
						goLeft = false;
						RunAgain();
					}
				}
				if(goRight)
				{
					if(player.GetComponent<UIAnchor>().relativeOffset.x < maxJump)
						player.GetComponent<UIAnchor>().relativeOffset.x += Time.deltaTime*2;
					else
					{
						player.GetComponent<UIAnchor>().relativeOffset.x = maxJump;
						goRight = false;
						RunAgain();
					}
				}
			}
			// Runs outside the hit branch, so the fall starts in the same frame the hit is
			// handled. It moves y down 0.5 per second and x toward 0 at the same rate.
			if(goDown)
			{
				if(player.GetComponent<UIAnchor>().relativeOffset.y > maxDown)
				{
					if(player.GetComponent<UIAnchor>().relativeOffset.x > 0)
					{
						player.GetComponent<UIAnchor>().relativeOffset.x-=Time.deltaTime*0.5f;
					}else
					{
						player.GetComponent<UIAnchor>().relativeOffset.x+=Time.deltaTime*0.5f;
					}
					player.GetComponent<UIAnchor>().relativeOffset.y-=Time.deltaTime*0.5f;
				}else
				{
					player.GetComponent<UIAnchor>().relativeOffset.x = 0;
					player.GetComponent<UIAnchor>().relativeOffset.y = maxDown;
					goDown = false;
					GameManager.Instance.showFinal = true;
					// After this, player is null; the checks on player at 409 and 501 skip the
					// animation component.
					Destroy(player);
				}
			}
		}else
		{
			// While paused, the sprite animation stops and all movement freezes.
			if(player != null)
			{
				player.GetComponent<UISpriteAnimation>().enabled = false;
			}
		}
	}
	
	/// <summary>
	/// Restores the 12 fps run animation and commits nextSide, which makes the player accept input
	/// again.
	/// </summary>
	void RunAgain()
	{
		player.GetComponent<UISpriteAnimation>().namePrefix = "Run";
		player.GetComponent<UISpriteAnimation>().framesPerSecond = 12;
		player.GetComponent<UISpriteAnimation>().Reset();
		playerSide = nextSide;
	}
}
