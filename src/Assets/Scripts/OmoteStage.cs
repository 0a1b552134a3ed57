/*
 * Shows an auto-sized bottom-left banner on Start and calls remove on every stored ad promise when
 * destroyed.
 */
using UnityEngine;

public class OmoteStage : MonoBehaviour
{
    AdViewPromise[] promise = new AdViewPromise[5];

    void Start()
    {
        promise[0] = OmotePlugin.ShowAdAutoSize(
            "BANNER", "BOTTOM_LEFT", 4, 1);
    }

    // シーン変更時
    void OnDestroy()
    {
        for (int i = 0; i < 5; i++)
        {
            if (promise[i] != null) promise[i].remove();
        }
    }
}
