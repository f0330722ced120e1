/*
 * Hides the main menu, shows the loading screen and loads the scene named "Main Game".
 */
using UnityEngine;

public class UI_Loader : MonoBehaviour {
    
    public GameObject mainMenu;
    public GameObject loadScreen;
    
    public void hideMain() {
        mainMenu.SetActive(false);
        loadScreen.SetActive(true);
        Application.LoadLevel("Main Game");        
    }
}
