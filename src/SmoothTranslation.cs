using UnityEngine;

public class SmoothTranslation : MonoBehaviour
{

	public static float TargetPosition = 0;


	// Use this for initialization
	void Start ()
	{
		TargetPosition = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{

	    // Each frame x closes deltaTime*10 of the gap to the lane. At 60 fps that is about a sixth
	    // of the remaining distance.
	    transform.position = new Vector3( Mathf.Lerp(transform.position.x, TargetPosition, Time.deltaTime * 10.0f), transform.position.y, transform.position.z);

	}
}
