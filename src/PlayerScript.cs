/*
 * Turns on the Animator's Breath flag as soon as the object wakes.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour
{
	public Animator playerAnim;
	
	void Awake()
	{
		playerAnim = GetComponent<Animator>();
		playerAnim.SetBool("Breath", true);
	}
}
