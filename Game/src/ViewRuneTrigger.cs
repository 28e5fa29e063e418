/*
 * Shows a rune icon with a frame animation when a rune fires. When the animation reports it has
 * finished, the icon fades out and the object deactivates.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ViewRuneTrigger : MonoBehaviour
{
    public Image icon;
    public UIFrameAnim anim;

    private void Awake()
    {
        anim.onFinished += Close;
    }

    public void Play(int runeId)
    {
        // A play that arrives while a previous one is still active is ignored, not queued.
        if (gameObject.activeSelf)
        {
            return;
        }
        var runeItem = RuneConfig.GetItem(runeId);
        if (runeItem == null)
        {
            return;
        }
        gameObject.SetActive(true);
        icon.sprite = Framework.ResourceManager.inst.LoadAsset<Sprite>(runeItem.picture);
        // Alpha is restored here because Close fades it to zero.
        icon.color = Color.white;
        icon.SetNativeSize();
        anim.Play();
    }

    private void Close()
    {
        icon.DOColor(new Color(1, 1, 1, 0), 0.5f).onComplete = () =>
        {
            gameObject.SetActive(false);
        };
    }
}
