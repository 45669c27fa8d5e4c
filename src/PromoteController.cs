/*
 * Promotes are set in the scene and a static instance is set in Awake; GetPromote returns the
 * first promote of a type, or null if there is none.
 */
using System;
using System.Linq;
using UnityEngine;

namespace Com.ZenroNo.TapTower
{
    public enum PromoteType { PopupDialog }

    [Serializable]
    public class Promote
    {
        public PromoteType type;
    }

    public class PromoteController : MonoBehaviour
    {
        public static PromoteController instance;

        public Promote[] promotes;

        private void Awake() => instance = this;

        public Promote GetPromote(PromoteType type) => promotes.FirstOrDefault(promote => promote.type == type);
    }
}
