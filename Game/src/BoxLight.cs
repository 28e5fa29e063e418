using System.Collections.Generic;
using DG.Tweening;
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The box opening: the opened box swells for half a second, then hides and PanelRuneGet lists the
/// runes it gave.
/// </summary>
public class BoxLight : MonoBehaviour
{
    public Image imgBox;

    public void Begin(IList<int> runeIds, string picture)
    {
        gameObject.SetActive(true);
        imgBox.sprite = ResourceManager.inst.LoadAsset<Sprite>(picture);
        imgBox.transform.localScale = Vector3.one;
        imgBox.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.5f).onComplete = () =>
        {
            gameObject.SetActive(false);
            PanelManager.inst.OpenPanel<PanelRuneGet>(runeIds);
        };
    }
}
