/*
 * Shows an on-screen hint, and loads the next scene by build index when Space is released.
 */
using UnityEngine;

public class SimpleLoader : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyUp (KeyCode.Space)) {
            Application.LoadLevel(Application.loadedLevel + 1);
        }
    }

    void OnGUI()
    {
        GUILayout.Box ("Press Spacebar to load the next scene.");
    }


}
