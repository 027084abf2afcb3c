using UnityEngine;

public class HealthBoxCollisionScript : MonoBehaviour
{
	Transform cameraPos;

	// Use this for initialization
	void Start()
	{
		cameraPos = GameObject.FindGameObjectWithTag( "MainCamera").transform;
	}

	// Update is called once per frame
	void Update()
	{
		// Once the box falls behind the camera it can no longer be reached, so it is removed.
		if (transform.position.z < cameraPos.position.z)
		{
			// The short delay lets the box leave the view before disappearing.
			Destroy( transform.root.gameObject, 0.25f); //Box Destroy.
		}
	}

	void OnTriggerEnter(Collider obj)
	{
		// Anything except the player or an enemy overlapping the box removes it.
		if (obj.gameObject.tag != "Player" && obj.gameObject.tag != "Enemy")
		{
			Destroy( transform.root.gameObject); //Box Destroy.
		}
	}
}
