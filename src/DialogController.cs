/*
 * A static instance, set in Awake, activates the dialog object stored at a DialogType's index, but
 * only while HomeController reports no dialog showing.
 */
using UnityEngine;

namespace Com.ZenroNo.TapTower
{
    public enum DialogType { PromotePopup }

    public enum DialogShow { DONT_SHOW_IF_OTHERS_SHOWING }

    public class DialogController : MonoBehaviour
    {
        public static DialogController instance;

        /// <summary>
        /// Indexed by DialogType value, so PromotePopup is 0.
        /// </summary>
        public GameObject[] dialogs;

        private void Awake() => instance = this;

        /// <summary>The other dialogs are the ones HomeController.IsDialogShowed names.</summary>
        public void ShowDialog(DialogType type, DialogShow show)
        {
            if (!HomeController.instance.IsDialogShowed())
            {
                dialogs[(int)type].SetActive(true);
            }
        }
    }
}
