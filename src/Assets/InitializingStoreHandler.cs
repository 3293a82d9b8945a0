using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows store-initialization status each frame until the IAP handler reports it is ready, then
/// hides the status container.
/// </summary>
public class InitializingStoreHandler : MonoBehaviour {
    public GameObject InitializingStoreContainerGO;
    public Text status;
    public bool storeInitializedOK = false;

    private void Update() {
        // storeInitializedOK latches: once it is true, the container is hidden every frame and the
        // status is no longer checked.
        if (this.storeInitializedOK) {
            this.InitializingStoreContainerGO.SetActive(false);
            return;
        }
        string txt = "...";
        // Order matters: failure is checked before readiness, and a missing singleton gets its own
        // message.
        if (IAPhandler.Instance != null) {
            if (IAPhandler.Instance.GetInitializationFailed()) {
                txt = "initialization failed - please try restart the game or contact the developer";
            } else if (IAPhandler.Instance.IsInitialized()) {
                txt = "store handler initialized";
                this.storeInitializedOK = true;
            } else {
                txt = "打开商店...";
            }
        } else {
            txt = "没有商店消息";
        }
        this.status.text = txt;
    }
}
