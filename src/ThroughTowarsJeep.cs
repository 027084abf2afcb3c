/*
 * While the jeep is active, waits until this object is within 20 units along z of the jeep's
 * BarrelPoint. It then, once only, turns on physics, aims the parent's second child at that point,
 * plays its "Throw" trigger and launches itself with force 1500 in that direction.
 */
using UnityEngine;

public class ThroughTowarsJeep : MonoBehaviour
{
    private GameObject Jeep;
    private bool thrown;
    // Use this for initialization
    void Start()
    {

        if(JeepPower.Jeep_On)
            {
                Jeep = GameObject.Find("Jeep/BarrelPoint");
            }
        
    }

    void FixedUpdate()
    {

        if(JeepPower.Jeep_On)
        {
            if (Mathf.Abs(transform.position.z - Jeep.transform.position.z) < 20 && !thrown)
            {
                print("Trow");
               gameObject.GetComponent<Rigidbody>().isKinematic=false;
               transform.parent.GetChild(1).LookAt(Jeep.transform);
               transform.parent.GetChild(1).GetChild(0).GetComponent<Animator>().SetTrigger("Throw");
               GetComponent<Rigidbody>().AddForce(transform.parent.GetChild(1).forward * 1500);
               thrown=true;
            }
        }
	
	}
}
