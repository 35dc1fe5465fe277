/*
 * Two dialog modes, WEBVIEW_DIALOG_MODE at 0 and FAST_APP_SWITCH_SHARE_DIALOG at 1.
 */
using UnityEngine;
using Facebook;

namespace NativeDialogModes {
        public enum eModes {
                WEBVIEW_DIALOG_MODE = 0, 
                FAST_APP_SWITCH_SHARE_DIALOG = 1
        }
}
