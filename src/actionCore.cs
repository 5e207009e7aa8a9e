/*
 * A plain helper that loads a scene by build index.
 */
using UnityEngine;

public class actionCore{

    public void switchLevel(int loadLevelid)
    {
        Application.LoadLevel(loadLevelid);
    }

}
