using Framework;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A rune with its name and count, as listed by PanelRuneGet.
/// </summary>
public class RuneItem : MonoBehaviour
{
    public Image icon;
    public Text textName;
    public Text textCount;

    public void Init(int runeId, int count)
    {
        RuneConfigItem cfg = RuneConfig.GetItem(runeId);
        icon.sprite = ResourceManager.inst.LoadAsset<Sprite>(cfg.picture);
        textName.text = cfg.name;
        textCount.text = "x" + count;
    }
}
