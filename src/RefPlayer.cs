/*
 * Copies Player's position, but not its rotation, onto this object every frame; StartGame points
 * the follow camera at this object.
 */
using UnityEngine;

public class RefPlayer : MonoBehaviour
{
    public GameObject Player;

    void Start()
    {
        
    }


    void Update()
    {
        transform.position = new Vector3(Player.transform.position.x,Player.transform.position.y,Player.transform.position.z);
    }
}
