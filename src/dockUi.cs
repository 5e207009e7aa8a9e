/*
 * Pins the object near a screen corner. The indents are percentages of the screen size measured
 * from the bottom-left, a ray from Main Camera through that point must hit a screenTrigger
 * collider, and the hit's x and y are then used, keeping z.
 */
using UnityEngine;

public class dockUi : MonoBehaviour
{

    public float indentX;
    public float indentY;
    Camera mainCam;

    public bool disableObjAfterDock;
    public GameObject obj;


    void Start()
    {
        mainCam = GameObject.Find("Main Camera").GetComponent<Camera>();

        indentX = Screen.width / 100f * indentX;
        indentY = Screen.height / 100f * indentY;

        Ray ray = mainCam.ScreenPointToRay(new Vector3(0+indentX, 0+ indentY, 10.0f));
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 1000))
        { 
            if(hit.collider.tag == "screenTrigger")
            {
                transform.position = new Vector3(hit.point.x,hit.point.y,transform.position.z);
            }
        }

        if(disableObjAfterDock && obj!= null)
        {
            obj.SetActive(false);
        }
    }

}
