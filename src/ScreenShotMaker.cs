/*
 * Editor only: each Z press saves a PNG screenshot named with a running static counter.
 */
using UnityEngine;

public class ScreenShotMaker : MonoBehaviour 
{
    static int counter = 0;

    void Start () 
    {
    }
    
    void Update () 
    {
	    if (Input.GetKeyDown(KeyCode.Z) && Application.isEditor) 
        {
		    Application.CaptureScreenshot("C:/Screens/Screenshot" + counter + ".png");
			counter++;
	    }
    }
}
