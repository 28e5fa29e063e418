/*
 * Base for tooltip panels. OnOpen takes an optional RectTransform anchor as param[0] and leaves
 * later params to subclasses. Start then places the child named "Root" beside that anchor, kept
 * inside the panel's bounds.
 */
using Framework.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PanelTipsBase : UIPanel
{
    private RectTransform _root;
    private RectTransform _anchor;
    
    protected override void Awake()
    {
        base.Awake();
        _root = transform.Find("Root") as RectTransform;
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        if(!(param[0] is RectTransform))
            return;
        _anchor = (RectTransform)param[0];
    }
    
    /// <summary>
    /// Without an anchor, the root keeps its authored position.
    /// </summary>
    private void Start()
    {
        if(_anchor==null)
            return;
        // Rebuilds the content-size-fitter layouts first and then the root, so the rect sizes read
        // below reflect the texts that subclasses set in OnOpen.
        var fitters = GetComponentsInChildren<ContentSizeFitter>();
        foreach (var fitter in fitters)
        {
            LayoutRebuilder.ForceRebuildLayoutImmediate(fitter.transform as RectTransform);
        }
        
        LayoutRebuilder.ForceRebuildLayoutImmediate(_root);
        var panelRoot = transform as RectTransform;
        var anchorWidth = _anchor.rect.width/2;
        var boardWidth = _root.rect.width/2;
        var boardHeight = _root.rect.height/2;
        var offsetX = anchorWidth+boardWidth;
        
        var panelWidth = panelRoot.rect.width/2;
        var panelHeight = panelRoot.rect.height/2;

        var screenPos = Camera.main.WorldToScreenPoint(_anchor.position);

        RectTransformUtility.ScreenPointToLocalPointInRectangle(
            _root.parent as RectTransform,
            screenPos, 
            Camera.main,
            out var localPos);
        

        // Places the box left of the anchor unless that would cross the panel's left edge.
        // Example: anchor half-width 50 and root half-width 150 give offsetX 200; with a panel
        // half-width of 960, an x of -700 tests -1050 and moves right to -500.
        if (localPos.x - offsetX - boardWidth < -panelWidth)
        {
            localPos.x += offsetX;
        }
        else
        {
            localPos.x -= offsetX;
        }

        // Vertically the box is clamped inside the panel rather than flipped.
        if (localPos.y + boardHeight > panelHeight)
        {
            localPos.y = panelHeight - boardHeight;
        }
        else if (localPos.y - boardHeight < -panelHeight)
        {
            localPos.y = -panelHeight + boardHeight;
        }
        
        _root.localPosition = localPos;

    }
}
