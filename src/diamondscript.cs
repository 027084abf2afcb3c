/*
 * A collectible that adds to ScoreCounts.diamondsc when the Player touches it, then destroys its
 * root object. Diamonds that fall behind the main camera's z are destroyed after one second.
 */
using UnityEngine;
using System.Collections;

public class diamondscript : MonoBehaviour {
	private Transform cameraPos;
	public TextMesh text;
	private int i;
	private bool hit;
	// Use this for initialization
	void Start () {
		text=GameObject.Find ("diamondtext").GetComponent<TextMesh>();
		cameraPos =GameObject.FindGameObjectWithTag("MainCamera").transform;
	}
	
	// Update is called once per frame
	void Update () {
				if(hit)
				{
						StartCoroutine("hittaken");
				}
		// Once behind the camera, this runs every frame, each time scheduling the same one-second
		// Destroy.
		if(transform.position.z<cameraPos.position.z)
		{Destroy(transform.root.gameObject,1);
		Debug.Log("diamondc");}

	}

	void OnTriggerEnter(Collider other)
	{if(other.gameObject.tag=="Player"){
			// hit makes sure only one point is counted if several triggers fire before Update
			// clears it.
			if(!hit)
			{
			ScoreCounts.diamondsc++;
				hit=true;
			}
									Destroy(transform.root.gameObject);

			Debug.Log("diamond");}
			}

	IEnumerator hittaken()
	{
		// Clears the guard as soon as the coroutine starts, on the frame after the pickup.
		hit = false;
		Debug.Log ("working");
		yield return null;

	}
}
