/*
 * Opens the promote popup after a 0.6 second delay, but only if a popup promotion exists.
 */
using UnityEngine;
using Com.ZenroNo.TapTower;

public class ShowPromoteDialog : MonoBehaviour {

    static Timer.Task co;

    public ShowPromoteDialog() { }

    public void Show() {
        Timer.Schedule(this, 0.6f, () => {
            Promote p = PromoteController.instance.GetPromote(PromoteType.PopupDialog);
            // If there is no popup promotion, nothing is shown.
            if (p != null) {
                DialogController.instance.ShowDialog(DialogType.PromotePopup, DialogShow.DONT_SHOW_IF_OTHERS_SHOWING);
            }
        });
    }
}
