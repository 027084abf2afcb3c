using UnityEngine;

public class EnemySmoothTranslation : MonoBehaviour {

	public float TargetPosition;
	public bool moveEnemy;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(moveEnemy) {
			// Moves only x, closing deltaTime times 10 of the gap each frame, about 17% at 60 fps,
			// so it slows near the target and never quite arrives.
			transform.position = new Vector3(Mathf.Lerp(transform.position.x,TargetPosition, Time.deltaTime*10), transform.position.y,transform.position.z);
		}
	}
}
