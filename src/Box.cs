/*
 * Clicking a box in the monitor room toggles hiding inside it. From outside, the camera is frozen,
 * a hand appears at the click point, and 0.2 seconds later open and close run; close enters the
 * hide-in-box state. From inside, both run at once and close returns the camera to idle. The
 * collider stays disabled for the close clip's length, then comes back with the close sound.
 * Update also shows the cupboard tutorial once on day 2.
 */
using UnityEngine;

public class Box : ClickableObject {

  // Variables.
    Collider myCollider;
    string name_animation_close = "close";

  // Event handlers.
    void Awake () {
        myCollider = collider;
    }

    public override void onClick (Vector3 clickPos) {
        // Clicks are dropped while the parent animation is playing or an open or close call is
        // still pending, so repeated clicks can't stack up transitions.
        if (transform.parent.animation.isPlaying || IsInvoking ("open") || IsInvoking ("close")) return;
        if (Instance<MainCamera>.instance.currentRoomType != RoomType.MONITOR) return;

        if (Instance<MainCamera>.instance.stateMachine.isInState (MainCameraStateHideInBox.getInstance ())) {
            open ();
            // close picks the new state from the current one, so here it switches the camera back
            // to idle.
            close ();
        } else {
            Instance<MainCamera>.instance.isFreezePosition = true;
            Instance<MainCamera>.instance.isFreezeRotation = true;
            Instance<GameStateController>.instance.hand.show ();
            Invoke ("open", 0.2f);
            Invoke ("close", 0.2f);
            Instance<GameStateController>.instance.hand.setPosition(clickPos);
        }
    }

    public void open () {
        transform.parent.animation.Play ("open");
        Instance<GameStateController>.instance.hand.hide ();
        Instance<AudioController>.instance.play (AudioType.BOXOPEN);
    }

    public void close () {
        if (!Instance<MainCamera>.instance.stateMachine.isInState (MainCameraStateHideInBox.getInstance ())) {
            Instance<MainCamera>.instance.stateMachine.changeState (MainCameraStateHideInBox.getInstance ());
        } else {
            Instance<MainCamera>.instance.stateMachine.changeState (MainCameraStateIdle.getInstance ());
        }
        transform.parent.animation.Play (name_animation_close);
        myCollider.enabled = false;
        // This guard keeps only one re-enable pending, even if close runs again before the clip
        // finishes.
        if (!IsInvoking ("enableCollider")) {
            Invoke ("enableCollider", transform.parent.animation [name_animation_close].length);
        }
    }

    void enableCollider () {
        myCollider.enabled = true;
        Instance<AudioController>.instance.play (AudioType.BOXCLOSE);
    }

    void Update () {
        if (Instance<GameStateController>.instance.isPauseGame) return;

        base.Update ();
        // Squared distances are compared, so no square root is needed. For example, a distance of
        // 2 gives 4, which is less than 3*3 = 9.
        if (TimeController.currentDay == 2 && !Instance<TutorialController>.instance.isOpenCupboard
            && Vector3.SqrMagnitude (Instance<MainCamera>.instance.transform.position - originPosition)
            < clickableDistance * clickableDistance
            && Instance<MainCamera>.instance.currentRoomType == RoomType.MONITOR) {
            // The flag is set before the tutorial is shown, so this block runs only once.
            Instance<TutorialController>.instance.isOpenCupboard = true;
            Instance<TutorialController>.instance.getTutorial (TutorialType.OPENCUPBOARD);
            Instance<TutorialController>.instance.hideTutorial (3);
        }
    }
}
