/*
 * Gives sprite buttons tagged "NoThanks" or "OK" a pressed look. Mouse-down shows Button_Sprite[1]
 * and mouse-up restores Button_Sprite[0], so the array needs at least two entries. On release,
 * "NoThanks" collapses its parent and "OK" quits the application.
 */
using UnityEngine;

public class SpriteButton : MonoBehaviour
{

    public Sprite[] Button_Sprite;

    // Use this for initialization
    void Start()
    {

    }

    void OnMouseDown()
    {
        if (gameObject.tag == "NoThanks")
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = Button_Sprite[1];
        }
        if (gameObject.tag == "OK")
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = Button_Sprite[1];
        }

    }
    void OnMouseUp()
    {

        if (gameObject.tag == "NoThanks")
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = Button_Sprite[0];
            // Scaling the parent to zero hides the whole dialog without deactivating it.
            gameObject.transform.parent.localScale = new Vector3(0, 0);

        }
        if (gameObject.tag == "OK")
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = Button_Sprite[0];
             print("Quit");
            Application.Quit();

        }
    }
}
