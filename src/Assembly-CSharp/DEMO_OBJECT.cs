/*
 * Disables its object on any platform other than DEMO.
 */
using UnityEngine;

public class DEMO_OBJECT : MonoBehaviour {
    private void Awake() {
        if (GameMaster.GM.DEPLOY_PLATFORM != GameMaster.PLATFORM.DEMO) {
            gameObject.SetActive(false);
        }
    }
}
