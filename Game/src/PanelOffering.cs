/*
 * Plays an offering draw. On open, every offering config is shown and the unlocked ones are
 * collected. A coroutine then flashes random unlocked items before landing on the offering id from
 * param[0]. SelectItem keeps one item highlighted through _current. Closing the panel opens
 * PanelUpgradeAward with the first pending upgrade choice, if there is one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Framework;
using Framework.UI;
using UnityEngine.UI;

public class PanelOffering : UIPanel
{
	public UIList itemList;
	public GameObject finish;
	public Text textOffering;

	private List<UIViewOfferingItem> _animList = new List<UIViewOfferingItem>();
	private UIViewOfferingItem _current;

	public override void OnOpen(params object[] param)
	{
		base.OnOpen(param);

		int offeringId = (int)param[0];

		itemList.Foreach<UIViewOfferingItem>(XianjiConfig.Count, (index, item) =>
		{
			bool unlock = SingletonTemplate<ModelAdventure>.inst.IsOfferingUnlock(XianjiConfig.list[index]);
			item.Init(XianjiConfig.list[index], unlock);
			if (unlock)
			{
				_animList.Add(item);
			}
		});
		StartCoroutine(Anim(offeringId));

		SingletonBehaviour<AudioManager>.inst.Play("XianJi");
	}

	public override void OnClose()
	{
        base.OnClose();

		if(SingletonTemplate<ModelAdventure>.inst.adventureInfo.UpgradeChoice != null && SingletonTemplate<ModelAdventure>.inst.adventureInfo.UpgradeChoice.Count > 0)
        {
			PanelManager.inst.OpenPanel<PanelUpgradeAward>(SingletonTemplate<ModelAdventure>.inst.adventureInfo.UpgradeChoice[0]);
		}
	}

	private IEnumerator Anim(int offeringId)
    {
        float interval = 0.7f;
        // The flash intervals go 0.7, 0.5 and 0.3 s for three flashes, then ten flashes at 0.1 s,
        // then four more slowing through 0.2, 0.3, 0.4 and 0.5 s.
        for (int i = 0; i < 3; i++)
        {
            yield return RandomAnim(interval);
            interval -= 0.2f;
        }
        for(int i = 0; i < 10; i++)
        {
            yield return RandomAnim(interval);
        }
        for(int i = 0; i < 4; i++)
        {
            interval += 0.1f;
            yield return RandomAnim(interval);
        }
        // If offeringId matches no unlocked item, the last random highlight stays and the finish
        // view is never shown.
        foreach(var item in _animList)
        {
            if(item.cfg.id == offeringId)
            {
                SelectItem(item);
				SingletonBehaviour<AudioManager>.inst.Play("XianJiItem");
				textOffering.text = string.Format("你获得了<color=#ff0000>{0}</color>的效果", item.cfg.effect);
				finish.SetActive(true);
				break;
            }
        }
    }

    private IEnumerator RandomAnim(float time)
    {
        // Random.Range with int arguments excludes the upper bound, so any index from 0 to Count-1
        // can be picked.
        var item = _animList[Random.Range(0, _animList.Count)];
        SelectItem(item);
		SingletonBehaviour<AudioManager>.inst.Play("XianJiItem");

		yield return new WaitForSeconds(time);
    }

    private void SelectItem(UIViewOfferingItem item)
    {
        if (_current != null)
        {
            _current.Select(false);
        }
        _current = item;
        _current.Select(true);
    }
}
