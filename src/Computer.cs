/*
 * Clicking the computer with no battery left opens the buy-power dialog, unless power was already
 * bought. Otherwise, it sets flags that move the camera to the computer, unless the monitor is
 * already being watched.
 */
using UnityEngine;

public class Computer : ClickableObject {

  // Event handlers.
    public override void onClick (Vector3 clickPos) {
        if (Instance<TimeController>.instance.batteryNum_Computer <= 0) {
            if (!UIBuyPowerDialog.isBuyedPower) {
                Instance<UISwitcher>.instance.changeUI(UIBuyPowerDialog.instance);
            }
            return;
        } else {
            if (!Instance<MainCamera>.instance.stateMachine.isInState (MainCameraStateWatchMonitor.getInstance ())) {
                Instance<MainCamera>.instance.isMoveComputer = true;
                Instance<MainCamera>.instance.isClickedComputer = true;
            }
        }
    }
}
