/*
 * Clicking a bed toggles hiding: the screen flashes, and 0.6 seconds later the camera switches
 * either into the hide-in-bed state or back to idle.
 */
using UnityEngine;

public class Bed : ClickableObject {

  // Variables.
    public int numBed;

  // Event handlers.
    public override void onClick (Vector3 clickPos) {
        if (!Instance<MainCamera>.instance.stateMachine.isInState (MainCameraStateHideInBed.getInstance ())) {
            UIPlaying.instance.getFlashScreen (true, 1f);
            Invoke ("hideIn", 0.6f);
        } else {
            UIPlaying.instance.getFlashScreen (true, 1f);
            Invoke ("getOut", 0.6f);
        }
    }

    void hideIn () {
        // This bed's number is stored on the shared state object before changeState, so the value
        // is already set when the state is entered.
        MainCameraStateHideInBed.getInstance ().numBed = numBed;
        Instance<MainCamera>.instance.stateMachine.changeState (MainCameraStateHideInBed.getInstance ());
    }

    void getOut () {
        Instance<MainCamera>.instance.stateMachine.changeState (MainCameraStateIdle.getInstance ());
    }
}
