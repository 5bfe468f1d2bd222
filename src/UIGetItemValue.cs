/*
 * Shows a currency-only reward by passing gold, diamond and exp to its ValueGrid, and closes the
 * popup on click.
 */
using UnityEngine;
using DevelopEngine;

public class UIGetItemValue : MonoBehaviour {
    public ValueGrid vg;
    public void InitValue(int gold, int diamond, int exp) {
        vg.InitValue(gold, diamond, exp);
    }
    private void OnCloseClick() {
        MonoSingleton<UIManager>.Instance.UnLoadUI("UI_GetItem");
    }

}
