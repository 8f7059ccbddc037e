/*
 * Holds static game state and routes scene changes. loadNextScene and loadMenuScene store the
 * target in nextLevel and load scene 1, and loadingSceneToNextScene, which Loading.Start calls,
 * loads that target. init runs once, starting Platform and GameData and scheduling notifications.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameController {
	public static List<Property> propertys = new List<Property>();

	static bool isInit = false;

	public static bool isAdFree = false;

	public static int nextLevel;
 	
	public static void init() {
		if(isInit) {
			return;
		}
		isInit = true;
		Platform.init();
		GameData.init();
		isAdFree = Platform.getIsAdFree();

		// init notification
		if(GameData.isNotification) {
			Platform.setNotification(1, Global.notification[0]);
			Platform.setNotification(2, Global.notification[1]);
		}
	}

	public static void loadNextScene(int scene) {
		nextLevel = scene;
		Application.LoadLevel(1);
	}

	public static void loadingSceneToNextScene() {
		Application.LoadLevel(nextLevel);
	}

	public static void loadMenuScene() {
		nextLevel = 0;
		Application.LoadLevel(1);
	}
}
