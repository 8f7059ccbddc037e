/*
 * Gives UIGameOver the continue and main-menu buttons it hides, shows and checks.
 */
using UnityEngine;

public class UIGameOverGetter : MonoBehaviour {

	public MyButton btnContinue;
	public MyButton btnMainMenu;
}
