/*
 * Lets the player move up to four rune stones from a pool into a compound selection. OnOpen
 * expects three params: a callback given the current selection (and null on close), a handler
 * given the selection when compound is clicked, and a stone to exclude. _totalInfoList holds the
 * eligible stones, _infoList the shown pool for the current tag, and _selectList the chosen ones.
 * Clicks move stones between the pool and the selection and re-sort the pool. After ModelPlayer
 * reports a compound, the selection is emptied and the pool is rebuilt under the current tag.
 */
using Framework;
using Framework.Game;
using Framework.UI;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PanelRuneStoneUpgrade : UIPanel
{
    public UISelectorList selectList;
    public RuneList runeList;
    public Button btnCompound;
    public UISelectorList tagList;
    public Image imgArrow0;
    public Image imgArrow1;

    /// <summary>
    /// When true, Sort orders its primary key descending. Each tag change resets it to false, and
    /// OnSelecterClick toggles it.
    /// </summary>
    private bool _sort_big = false;
    /// <summary>
    /// Current tag index. 0 sorts by level first and any other value by precious first. 2 also
    /// limits the pool to duplicate ids.
    /// </summary>
    private int _sort_type = -1;
    
    List<RuneStoneInfo> _totalInfoList = new List<RuneStoneInfo>();
    private List<RuneStoneInfo> _infoList = new List<RuneStoneInfo>();
    /// <summary>
    /// Capacity 4 matches the selection limit checked in OnSelect.
    /// </summary>
    private List<RuneStoneInfo> _selectList = new List<RuneStoneInfo>(4);

    private System.Action<List<RuneStoneInfo>> _callback;
    private System.Action<List<RuneStoneInfo>> _onCompoundClick;
    private RuneStoneInfo _exceptInfo;
    
    protected override void Awake()
    {
        base.Awake();
        btnCompound.onClick.AddListener(OnBtnCompoundClick);
        selectList.SetSelectAction(OnSelectList);
        tagList.SetSelectAction(OnTagClick);
    }

    protected override void AddListeners()
    {
        base.AddListeners();
        ModelPlayer.inst.onRuneStoneCompound += OnRuneStoneCompound;
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        ModelPlayer.inst.onRuneStoneCompound -= OnRuneStoneCompound;
    }

    private void OnRuneStoneCompound()
    {
        _selectList.Clear();
        RefreshInfoList();
        // The selection is already cleared, so reapplying the tag rebuilds the pool purely from
        // the refreshed _totalInfoList.
        OnTagClick(_sort_type);
        RefreshSelectList();
    }

    private void OnBtnCompoundClick()
    {
        // The handler gets _selectList itself, so later changes to the selection on this panel
        // show through whatever it keeps.
        _onCompoundClick?.Invoke(_selectList);
    }
    
    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        // Params must be in this order and of these types, or the casts throw.
        _callback = (System.Action<List<RuneStoneInfo>>) param[0];
        _onCompoundClick = (System.Action<List<RuneStoneInfo>>) param[1];
        _exceptInfo = (RuneStoneInfo) param[2];
        RefreshInfoList();
        // Tag 0 is the level-first ordering.
        tagList.SelectIndex(0);
        RefreshSelectList();
    }

    private void RefreshInfoList()
    {
        _totalInfoList.Clear();
        foreach (var info in ModelPlayer.inst.info.RuneStones)
        {
            // Keeps each stone whose Guid differs from the excluded stone's, so the excluded stone
            // never enters the pool.
            if (_exceptInfo != null && info.Guid != _exceptInfo.Guid)
                _totalInfoList.Add(info);
        }
    }

    public override void OnClose()
    {
        base.OnClose();
        // Closing reports null to the callback, which tells a close apart from an empty selection.
        _callback?.Invoke(null);
    }
    
    private void OnSelect(RuneStoneInfo info)
    {
        // Clicks are ignored when the info is null or four stones are already selected.
        if (info == null || _selectList.Count == 4) return;

        _infoList.Remove(info);
        _selectList.Add(info);
        RefreshSelectList();

        _infoList.Sort(Sort);
        runeList.Init(_infoList, OnSelect, null, -1, true);
        
        _callback?.Invoke(_selectList);
    }

    private void RefreshSelectList()
    {
        selectList.Refresh(_selectList.Count, (index, go) =>
        {
            go.GetComponent<RuneStoneItem>().Init(_selectList[index], null);
        });
    }

    private void OnSelectList(int index)
    {
        // Deselecting puts the stone back into the pool before re-sorting, so it reappears in its
        // sorted position.
        _infoList.Add(_selectList[index]);
        _selectList.RemoveAt(index);
        RefreshSelectList();

        _infoList.Sort(Sort);
        runeList.Init(_infoList, OnSelect, null, -1, true);
        
        _callback?.Invoke(_selectList);
    }
    
    /// <summary>
    /// Comparator for the pool. On tag 0 with _sort_big false, levels 2 and 5 compare -1, so the
    /// lower level comes first. Ties fall to precious ascending, then config id. Other tags swap
    /// which of level and precious comes first. Only the primary key follows _sort_big.
    /// </summary>
    private int Sort(RuneStoneInfo lhs, RuneStoneInfo rhs)
    {
        var lhsCfg = RuneConfig.GetItem(lhs.Id);
        var rhsCfg = RuneConfig.GetItem(rhs.Id);
        switch (_sort_type)
        {
            case 0:
                if (lhs.Level < rhs.Level) return _sort_big ? 1 : -1;
                if (lhs.Level > rhs.Level) return _sort_big ? -1 : 1;

                if (lhsCfg.precious < rhsCfg.precious) return -1;
                if (lhsCfg.precious > rhsCfg.precious) return 1;

                return lhsCfg.id.CompareTo(rhsCfg.id);
            default:
                if (lhsCfg.precious < rhsCfg.precious) return _sort_big ? 1 : -1;
                if (lhsCfg.precious > rhsCfg.precious) return _sort_big ? -1 : 1;
                if (lhs.Level < rhs.Level) return -1;
                if (lhs.Level > rhs.Level) return 1;

                return lhsCfg.id.CompareTo(rhsCfg.id);
        }
    }

    private void OnTagClick(int index)
    {
        _sort_type = index;
        _sort_big = false;
        // _sort_big was just reset, so both arrows return to zero rotation.
        imgArrow0.gameObject.transform.localEulerAngles = _sort_big ? new Vector3(0f, 0f, 180f) : Vector3.zero;
        imgArrow1.gameObject.transform.localEulerAngles = _sort_big ? new Vector3(0f, 0f, 180f) : Vector3.zero;

        // For tags other than 2, _infoList is the same list as _totalInfoList, so selecting
        // removed stones from _totalInfoList itself. This loop puts them back before the pool is
        // rebuilt.
        while (_selectList.Count > 0)
        {
            _infoList.Add(_selectList[0]);
            _selectList.RemoveAt(0);
        }
        RefreshSelectList();

        // Tag 2 counts each config Id among the eligible stones. It keeps a stone if its Id occurs
        // more than once or matches the excluded stone's Id. For Ids [4,4,7,9] with excluded Id 9,
        // it keeps both 4s and the 9.
        if (_sort_type == 2)
        {
            Dictionary<int, int> countDict = new Dictionary<int, int>();
            foreach (var info in _totalInfoList)
            {
                if (!countDict.ContainsKey(info.Id))
                {
                    countDict[info.Id] = 1;
                }
                else
                {
                    countDict[info.Id]++;
                }
            }

            _infoList = new List<RuneStoneInfo>();
            foreach (var info in _totalInfoList)
            {
                // && binds tighter than ||, so the Id match is one alternative and the duplicate
                // count is the other.
                if (_exceptInfo != null && info.Id == _exceptInfo.Id || countDict[info.Id] > 1)
                    _infoList.Add(info);
            }
        }
        else
        {
            // Shares the list rather than copying it, which is why the selection loop above has to
            // restore stones.
            _infoList = _totalInfoList;
        }

        _infoList.Sort(Sort);
        runeList.Init(_infoList, OnSelect, null, -1, false);
    }

    /// <summary>
    /// Flips the sort direction, rotates only the arrow named by index, and re-sorts the current
    /// pool without rebuilding or clearing the selection.
    /// </summary>
    public void OnSelecterClick(int index)
    {
        _sort_big = !_sort_big;
        if (index == 0)
        {
            imgArrow0.gameObject.transform.localEulerAngles = _sort_big ? new Vector3(0f, 0f, 180f) : Vector3.zero;
        }
        else if (index == 1)
        {
            imgArrow1.gameObject.transform.localEulerAngles = _sort_big ? new Vector3(0f, 0f, 180f) : Vector3.zero;
        }
        _infoList.Sort(Sort);
        runeList.Init(_infoList, OnSelect, null, -1, false);
    }
}
