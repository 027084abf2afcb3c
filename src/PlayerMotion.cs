/*
 * Runs the player while the game is not over. Controls reads arrow keys or SwapControl swipe flags
 * for jump, duck, lane change and sword attack, and contact with a child of a "Plane"-tagged
 * object keeps forward velocity at PlayerSpeed. Timed PlayerSpeedFunc calls raise the speed, and
 * PlayerSpeed_Flag keeps only one call pending at a time. When GameOver.gameOver turns true, the
 * fall animation and sound run once and the speed drops to zero.
 */
using UnityEngine;
using System.Collections;

public class PlayerMotion : MonoBehaviour
{
    public static bool buttonPress_right=false;
    public static bool buttonPress_left=false;
	/// <summary>
	/// The x positions of the three lanes, indexed 0 to 2 by Track_Index; a Track_Index of 1 is the
	/// middle lane at x 0.
	/// </summary>
	public static float[] TrackPosition = new float[]{-2.0f, 0.0f, 2.0f};

	private int Track_Index = 1;
    private float amtToMove;
    private float MoveLeft;

    public float PlayerSpeed;

    public GameObject Sword;
    private bool PlayerSpeed_Flag;
    private bool gameOver_Flag;
	private bool SwordActive;
	public GameObject SpeedUp_Sprite;

	bool hit = false;
	// Use this for initialization
	void Start ()
	{
	    buttonPress_right = false;
	    buttonPress_left = false;
        PlayerPrefs.SetInt("Tutorial", 5);
	    PlayerSpeed = 15.0f;

	}
	
	// Update is called once per frame
	void Update ()
	{

        if(!GameOver.gameOver)
		{
            Controls();

            print("Herllo");
            if(!PlayerSpeed_Flag)
            {
				print (PlayerSpeed);
					// The band picks the delay before the next +3 step: 14 to 18 gives 30 to 34 s,
					// 18 to 21 gives 45 to 59 s, and 24 or more gives 80 to 99 s. Starting from
					// 15, both 15 and 18 use the first band, 21 the second, and 24 the third.
					if (PlayerSpeed>=14.0f && PlayerSpeed<=18.0f)
						{
					print("SpeedUp");
                            Invoke("PlayerSpeedFunc", Random.Range(30, 35));


				}else if (PlayerSpeed>=18.0f && PlayerSpeed<=21.0f)
						{

							Invoke("PlayerSpeedFunc", Random.Range(45, 60));


	                }else if (PlayerSpeed>=24.0f)
						{
							Invoke("PlayerSpeedFunc", Random.Range(80, 100));


	                }

                PlayerSpeed_Flag = true;
            }
		}
		// trigger game fall animation as gameover
		else if(GameOver.gameOver && !gameOver_Flag)
		{
			GetComponent<Animator>().SetTrigger("Fall");
            gameOver_Flag = true;
            PlayerSpeed = 0.0f;
            SoundPlayScript.Instance.PlayFallSound();
	    }

		if (hit)
		{
			StartCoroutine("hittaken", 10.0f);

		}
	}

    void OnTriggerEnter(Collider other)
	{
		
        if(!GameOver.gameOver)
		{
			//Health
			if(other.gameObject.tag == "Sword_Enemy")
			{
				GetComponent<Animator>().SetTrigger("MoveOnCollision");

				// hit limits damage to one 10-point loss per hit window, even over several
				// triggers; hittaken clears it after 10 s.
				if(!hit)
				{
					Health.health_Count -= 10;
					hit = true;

				}

			}

			if(other.gameObject.tag == "HealthBox")
            {
                SoundPlayScript.Instance.PlayPowerupSound();
                Health.IncreaseHealth();
                Destroy(other.gameObject);
                
            }
		}

    }

    void OnCollisionStay(Collision other)
    {
        if(!GameOver.gameOver && other.collider.gameObject.tag != "Obstacles")
        {
            try
            {
                if(other.gameObject.transform.parent != null && other.gameObject.transform.parent.tag == "Plane")
                {
                    // Velocity is overwritten, not added, so each contact pins forward speed at
                    // PlayerSpeed and sets the x and y velocity to zero.
                    GetComponent<Rigidbody>().velocity = Vector3.forward * PlayerSpeed;
                }
            }
            catch (UnityException e)
            {
                print(e);
            }
        }
            
    }

    /// <summary>
    /// Called 0.5 s after an attack to end the sword's hit window and allow the next attack.
    /// </summary>
    void DisableCollider()
    {
        Sword.GetComponent<BoxCollider>().enabled = false;
		SwordActive = false;
    }

	void Controls()
	{
		// Only one action runs per frame: the else-if chain ranks jump over duck, then the lanes,
		// then attack, and each SwapControl flag it uses is reset.
		if(StartGame.gameBegin)
		{
			//Jump
			if (Input.GetKeyDown(KeyCode.UpArrow) || SwapControl.moveUp)
	     	{
				GetComponent<Animator>().SetTrigger("Jump");
		         GetComponent<Rigidbody>().AddForce(Vector3.up * 100);
                SwapControl.moveUp = false;
                SoundPlayScript.Instance.PlayJumpSound();
	        }

			//Duck
			else if (Input.GetKeyDown (KeyCode.DownArrow) || SwapControl.moveDown)
		    {
				GetComponent<Animator>().SetTrigger("Scroll");
                SwapControl.moveDown = false;
                SoundPlayScript.Instance.PlaySlideSound();
	        }


			// Left
			else if (Input.GetKeyDown (KeyCode.LeftArrow) || 
                SwapControl.moveLeft)
		    {
				// The index is kept within 0..2, so a left press in the leftmost lane only clears
				// the flag.
				if (Track_Index > 0) {
					Track_Index--;
                    SmoothTranslation.TargetPosition = TrackPosition[Track_Index];
				}
                SwapControl.moveLeft = false;

	        }
			//Right
			else if (Input.GetKeyDown (KeyCode.RightArrow) || SwapControl.moveRight)
		    {
				if (Track_Index<2) {
	                Track_Index++;
                    SmoothTranslation.TargetPosition = TrackPosition[Track_Index];
					}
                SwapControl.moveRight = false;
            }

            // Hit
		    else if (Input.GetKeyDown (KeyCode.X) || HitButtonScript.ButtonPressed)
		    {
				if (!SwordActive){
					GetComponent<Animator>().SetTrigger("AttackLeft");
	                Sword.GetComponent<BoxCollider>().enabled = true;
	                Invoke ("DisableCollider", 0.5f);
	                // ButtonPressed is cleared only when an attack starts, so a press made during
	                // a swing stays set and fires once DisableCollider has run.
	                HitButtonScript.ButtonPressed = false;
	                buttonPress_left=true;
	                SwordActive = true;
                    SoundPlayScript.Instance.PlayHitSound();
				}

	        }

	    }
    }

    void PlayerSpeedFunc()
    {

			// The check happens before adding, so the top value is at most 28; from 15 the speed
			// stops at 27.
			if (PlayerSpeed<= 25)
			{
		    PlayerSpeed = PlayerSpeed + 3.0f;
				SpeedUp_Sprite.GetComponent<Animator>().SetTrigger("SpeedUp");
				Debug.Log(PlayerSpeed);
			}

        PlayerSpeed_Flag = false;
    }


	IEnumerator hittaken(float delay)
	{
		yield return new WaitForSeconds(delay);
		// Update starts a copy every frame while hit is set; the first to finish ends them all.
		StopCoroutine("hittaken");
		hit = false;
		Debug.Log("working");

		yield return null;
				
	}
}
