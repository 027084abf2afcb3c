/*
 * Recycles a row of ground segments so the road keeps going. Each physics step casts a ray
 * straight down from this object. When the ray first lands on a new segment, the segment behind it
 * is moved forward by 37.75 times the segment count. Switch marks the segment currently
 * underneath, so each move happens once per entry.
 */
using UnityEngine;

public class PlaneRepeat : MonoBehaviour {

	public GameObject[] Plane_Object;

	/// <summary>
	/// Sized for seven segments, with the first marked as current so nothing moves until the second
	/// is reached.
	/// </summary>
	bool[] Switch = new bool[7]{true,false,false,false,false,false,false};
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {

		// Any UnityException raised inside is caught and ignored, skipping that step's update.
		try
		{

			RaycastHit hit;
		
			if (Physics.Raycast(transform.position, -Vector3.up,out hit,Mathf.Infinity)) {
				// Hits on obstacles or on colliders without a parent are skipped; the segment is
				// identified by the parent's name.
				if(hit.collider.transform.gameObject.tag !="Obstacles" && hit.collider.transform.parent!=null)
				if(hit.collider.transform.parent.name.Equals(Plane_Object[0].name) && !Switch[0])
				{
					
					
					// Reaching segment 0 moves the last segment and closes the loop; with seven
					// segments it jumps 7 × 37.75 = 264.25 units forward.
					Plane_Object[Plane_Object.Length-1].transform.position = new Vector3(Plane_Object[Plane_Object.Length-1].transform.position.x,Plane_Object[Plane_Object.Length-1].transform.position.y,Plane_Object[Plane_Object.Length-1].transform.position.z + (37.75f*Plane_Object.Length));
					Switch[0] = true;
					for(int i=1;i<Plane_Object.Length;i++)
					{
						
						Switch[i] = false;
						
					}
					
				}
				else
				{
					for(int i=1;i<Plane_Object.Length;i++)
					{
						if(hit.collider.transform.parent.name.Equals(Plane_Object[i].name) && !Switch[i])
						{
							
							// Entering segment i moves segment i-1, the one just left, past the
							// front of the row.
							Plane_Object[i-1].transform.position = new Vector3(Plane_Object[i-1].transform.position.x,Plane_Object[i-1].transform.position.y,Plane_Object[i-1].transform.position.z + (37.75f*Plane_Object.Length));
							
							
							Switch[i]=true;
							
							for(int j=0;j<Plane_Object.Length;j++)
							{
								
								if(j!=i)
									Switch[j] = false;
								
							}
						}
						
					}
					
				}
				
			}
		}
		catch(UnityException){}
	
	
	
	}
}
