/*
 * Shows a list of received items: OnOpen expects an IList<ItemInfo> as its first argument and
 * fills one UIViewItem per entry, in list order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Framework.UI;

using UObject = UnityEngine.Object;

public class PanelItemGet : UIPanel
{    
    public UIList itemList;
   
    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        IList<ItemInfo> items = param[0] as IList<ItemInfo>;
        itemList.Foreach<UIViewItem>(items.Count, (index, item) => {            
            item.Init(items[index]);
        });
    }
}
