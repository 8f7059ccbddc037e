using UnityEngine;

public class Loading : MonoBehaviour {

	public MyText txtLoading;

	string[] tips = new string[]{"SURVEILLANCE ROOM can use the computer",
										"Collect the map",
										"There are some letters in the Circus",
										"Life is a cycle",
										"Sometimes stay at surveillance room is the best choice",
										"Don't stay long in the room out of surveillance room",
										"Julie is a kind person!",
										"Try to avoid the dolls in the circus",
										"Bed, Cupboard, Christmas tree",
										"Close the surveillance door to prevent dolls' attacks",
										"Open the power supply room will provide extra power",
										"Try not to go out after 12 at night",
	                                    };

	/// <summary>
	/// Static so the tip moves on with each load. After the last tip it wraps to the first.
	/// </summary>
	public static int indexTips = 0;
	
	// Use this for initialization
	void Start () {
		// Frees the previous scene's assets before the next scene loads.
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		if(indexTips >= tips.Length) {
			indexTips = 0;
		}
		txtLoading.text = tips[indexTips ++];
		GameController.loadingSceneToNextScene();
	}
}
