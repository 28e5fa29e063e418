using System;
using System.Collections.Generic;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A paged grid of rune stones, pageSize slots a page; slots past the end of the list stay empty.
/// Clicking a slot calls onSelect with its stone, or null for an empty slot. Init and Refresh
/// select again the stone with the given Guid, when the list holds it, and report it the same way.
/// While a stone is selected btnAction calls the second action (upgrade or unequip), if any.
/// </summary>
public class RuneList : MonoBehaviour
{
    public UISelectorList list;
    public Button btnPrev;
    public Button btnNext;
    public Text textPage;
    public Button btnAction;
    public int pageSize = 12;

    private List<RuneStoneInfo> _infos = new List<RuneStoneInfo>();
    private Action<RuneStoneInfo> _onSelect;
    private Action<RuneStoneInfo> _onAction;
    private RuneStoneInfo _select;
    private int _page;

    private void Awake()
    {
        list.SetSelectAction(OnSelect);
        btnPrev.onClick.AddListener(() => ShowPage(_page - 1, -1));
        btnNext.onClick.AddListener(() => ShowPage(_page + 1, -1));
        btnAction.onClick.AddListener(() => _onAction?.Invoke(_select));
    }

    public void Init(List<RuneStoneInfo> infos, Action<RuneStoneInfo> onSelect, Action<RuneStoneInfo> onAction, int selectGuid = -1, bool stayPage = false)
    {
        _onSelect = onSelect;
        _onAction = onAction;
        if (!stayPage)
        {
            _page = 0;
        }
        Refresh(infos, selectGuid);
    }

    public void Refresh(int selectGuid)
    {
        Refresh(_infos, selectGuid);
    }

    /// <summary>
    /// Keeps the page unless the stone to select is on another one.
    /// </summary>
    public void Refresh(List<RuneStoneInfo> infos, int selectGuid)
    {
        _infos = infos;
        int index = infos.FindIndex(info => info.Guid == selectGuid);
        ShowPage(index >= 0 ? index / pageSize : _page, index);
    }

    /// <summary>
    /// Turning the page drops the selection without reporting it.
    /// </summary>
    private void ShowPage(int page, int selectIndex)
    {
        int pageCount = Math.Max(1, (_infos.Count + pageSize - 1) / pageSize);
        _page = Math.Min(Math.Max(page, 0), pageCount - 1);
        textPage.text = string.Format("{0}/{1}", _page + 1, pageCount);
        list.Foreach<RuneStoneItem>(pageSize, (slot, item) => item.Init(GetInfo(slot), null));
        list.UnselectAll();
        _select = null;
        btnAction.gameObject.SetActive(false);
        if (selectIndex >= 0)
        {
            list.SelectIndex(selectIndex - _page * pageSize);
        }
    }

    private RuneStoneInfo GetInfo(int slot)
    {
        int index = _page * pageSize + slot;
        return index < _infos.Count ? _infos[index] : null;
    }

    private void OnSelect(int slot)
    {
        _select = GetInfo(slot);
        btnAction.gameObject.SetActive(_select != null && _onAction != null);
        _onSelect?.Invoke(_select);
    }
}
