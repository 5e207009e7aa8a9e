/*
 * A yes/exit prompt. activeAsseption shows the window and clears the answer. Update raycasts from
 * rayCam on each left-button release and closes the window on a hit tagged YES or Exit, with only
 * YES setting the answer. Callers watch activeNow and read returnStatus to learn when the window
 * closed and whether YES was chosen.
 */
using UnityEngine;

public class AcceptionWindow : MonoBehaviour
{
    public GameObject windowObject;
    public Camera rayCam;

    public AudioClip Click;
    public AudioSource AudioS;
    Ray rayButton;
    RaycastHit hitButton;
    bool accept;


    public bool activeNow;

    public void activeAsseption()
    {
        activeNow = true;
        // Cleared on each opening so a YES from an earlier prompt is not reported again.
        accept = false;
        windowObject.SetActive(true);
    }

    public bool returnStatus()
    {
        return accept; 
    }
    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            rayButton = rayCam.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(rayButton, out hitButton, 1000))
            {
                if (hitButton.collider.gameObject.tag == "YES")
                {
                    if (Click != null) { AudioS.PlayOneShot(Click); }
                    accept = true;
                    activeNow = false;
                    windowObject.SetActive(false);


                }//accept
                else
                    if (hitButton.collider.gameObject.tag == "Exit")
                    { 
                        windowObject.SetActive(false);
                        activeNow = false;
                    }
            }


        }

    }

}
