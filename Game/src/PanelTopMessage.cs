/*
 * Floating top messages. Each ShowMessage takes a pooled item or clones the prefab, resets its
 * position, text and alpha, and plays a sound. Over three seconds the item fades to zero while
 * rising 225 units. It returns to the pool when the move completes. All tweens target the panel's
 * gameObject so that OnDestroy can kill them together.
 */
using System.Collections.Generic;
using DG.Tweening;
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelTopMessage : UIPanel
{
    public RectTransform prefab;

    /// <summary>
    /// Pool of finished message items ready to be reused.
    /// </summary>
    public Queue<RectTransform> itemQueue = new Queue<RectTransform>();
    
    protected override void AddListeners()
    {
        base.AddListeners();
        ModelMessage.inst.onShowTopMessage += ShowMessage;
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        ModelMessage.inst.onShowTopMessage -= ShowMessage;
    }

    public void ShowMessage(string msg)
    {
        RectTransform item = null;
        if (itemQueue.Count > 0)
        {
            item = itemQueue.Dequeue();
        }
        else
        {
            // Clones go under the prefab's parent and are activated; the prefab itself is only a
            // template.
            item = Instantiate(prefab, prefab.parent, false);
            item.gameObject.SetActive(true);
        }
        
        item.anchoredPosition = Vector2.zero;
        item.GetComponentInChildren<Text>().text = msg;

        var group = item.GetComponent<CanvasGroup>();
        var target = new Vector2(0f, 225f);
        group.alpha = 1f;
        // Alpha is set to 1 first because a reused item ends its previous run faded to 0.
        DOTween.To(() => group.alpha, v => group.alpha = v, 0f, 3.0f).SetTarget(gameObject);
        item.DOAnchorPos(target, 3.0f).SetTarget(gameObject).onComplete = () =>
        {
            itemQueue.Enqueue(item);
        };
        SingletonBehaviour<AudioManager>.inst.Play("errorcod");
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        DOTween.Kill(gameObject);
    }
}
