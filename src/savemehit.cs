/*
 * Controls a "save" prompt: this object's GUITexture plus a child GUITexture named "cross". While
 * the prompt is enabled, holding the mouse over it sets savetrue. The next Update then spends one
 * diamond, restores Health to 100, hides the prompt and resets Time.timeScale to 1. Holding over
 * the cross hides the prompt and resumes time without spending. The flags are static, so other
 * code can raise or read them.
 */
using UnityEngine;

public class savemehit : MonoBehaviour {
private GUITexture th;
	private GUITexture cross;
public static bool savetrue;
	public static bool crosstrue;
	// Use this for initialization
	void Start () {
		th=gameObject.GetComponent<GUITexture>();
		cross=gameObject.transform.FindChild("cross").GetComponent< GUITexture>();
		savetrue=false;
		crosstrue=false;
	}
	
	// Update is called once per frame
	void Update () {
	if(savetrue)
	{Debug.Log("savetrue:"+Health.health_Count);
			th.enabled=false;
			cross.enabled=false;
			// One diamond is spent per save.
			ScoreCounts.diamondsc--;
			Health.health_Count=100;
			savetrue=false;
			Time.timeScale = 1f;	

		}
			if(crosstrue)
			{
					th.enabled=false;
					cross.enabled=false;
					Time.timeScale = 1f;
			}


			if(th.enabled)
			{

			Debug.Log("enabled");
			// GetMouseButton is true on every frame the button is held, not only when it is first
			// pressed.
			if(Input.GetMouseButton(0))
				{
				if(th.HitTest(Input.mousePosition))
					{savetrue=true;
					}
					if(cross.HitTest(Input.mousePosition))
					{Debug.Log("cross");
						crosstrue=true;
						cross.enabled=false;
						// A cross hit overrides a save set by the same click.
						savetrue = false;
					}
				}


			}
	}
}
