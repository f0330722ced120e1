/*
 * Main menu button handlers. Play loads the next scene by build index, and the other handlers show
 * or hide the credits object and every entry in buttons.
 */
using UnityEngine;

public class UI_Main_Menu : MonoBehaviour {
	
	public GameObject credits;
	public GameObject[] buttons;
	
	public void playGame()
	{
		Application.LoadLevel(Application.loadedLevel + 1);
	}
	
	public void showCredits()
	{
		credits.SetActive(true);
	}
	
	public void hideCredits() 
	{
		credits.SetActive(false);
	}
	
	public void hideButtons() {
		for (int i = 0; i < buttons.Length; i++) {
			buttons[i].SetActive(false);
		}
	}
	
	public void showButtons() {
		for (int i = 0; i < buttons.Length; i++) {
			buttons[i].SetActive(true);
		}
	}
}
