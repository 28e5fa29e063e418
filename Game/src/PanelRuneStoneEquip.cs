/*
 * Picker for equipping rune stones. The opener supplies the candidate list, a select callback, an
 * unequip callback and a Guid, and the panel shows the candidates sorted by level or by
 * preciousness. They can also be filtered by one of three fixed effect groups of rune ids. Picking
 * a stone calls the opener's select callback and plays a sound, and a null pick closes the panel.
 * OnOpen selects tag 0 while _isInit is false, so any OnSelect call during that first build is
 * ignored.
 */
using Framework;
using Framework.UI;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PanelRuneStoneEquip : UIPanel
{
    public RuneList runeList;
    /// <summary>
    /// Candidates from the opener, only copied into filtered lists here.
    /// </summary>
    List<RuneStoneInfo> _infoList;
    System.Action<RuneStoneInfo> _onSelect;
    System.Action<RuneStoneInfo> _onUnequip;
    public UISelectorList tagList;
    public Image imgArrow0;
    public Image imgArrow1;

    public UISelectorList effectList;
    public Text txtEffectSelect;
    public GameObject groupEffect;

    int _sort_type = -1;
    bool _sort_big;
    /// <summary>
    /// Guid passed to rebuilds from tag and direction changes. Effect filter changes pass -1.
    /// </summary>
    int _selectGuid;

    bool _isInit;
    /// <summary>
    /// Index into EffectConfigName and EffectConfigRune, or -1 for no effect filter.
    /// </summary>
    int _curSelectEffectIndex = -1;
    readonly List<string> EffectConfigName = new List<string>()
    {
        "攻击效果",
        "防御效果",
        "辅助效果",
    };

    /// <summary>
    /// Parallel to EffectConfigName: entry i holds the rune ids that belong to effect group i.
    /// </summary>
    readonly List<List<int>> EffectConfigRune = new List<List<int>>()
    {
        new List<int>(){ 1004,1030,1082,1029,1027,1025,1009,1101,1031,1008,1102,1057,1032,1007,1105,1113,1108,1050,
            1036,1039,1038,1081,1110,1104,1087,1041,1035,1051,1084,1109,1058,1112,1068,1111},
        new List<int>(){ 1064,1006,1028,1065,1026,1005,1003,1066,1067,1034,1071,1086,1073,1103,1114,1059,1024,1069,
            1078,1070,1080,1052,1079,1074,1072,1107,1062,1076,1077,1063},
        new List<int>(){ 1044,1089,1018,1083,1021,1019,1049,1023,1056,1033,1045,1022,1046,1075,1088,1013,1048,1047,
            1115,1060,1012,1106,1040,1054,1055,1051,1053,1037,1014,},
    };



    protected override void Awake()
    {
        base.Awake();

        tagList.SetSelectAction(OnTagClick);
        effectList.SetSelectAction(OnSelectEffect);

        // Effect entries are built once here, not on each open.
        RefreshEffectList();
    }

    /// <summary>
    /// Forwards to the opener's unequip callback, then refreshes the list with -1.
    /// </summary>
    void OnUnequip(RuneStoneInfo info)
    {
        _onUnequip?.Invoke(info);
        runeList.Refresh(-1);
    }

    /// <summary>
    /// Ignored until OnOpen finishes its first build.
    /// </summary>
    void OnSelect(RuneStoneInfo info)
    {
        if (!_isInit)
        {
            return;
        }
        if (info == null)
        {
            OnClose();
            return;
        }
        _onSelect?.Invoke(info);
        SingletonBehaviour<AudioManager>.inst.Play("open");
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        // Param order is list, select callback, unequip callback, Guid. Each cast throws
        // InvalidCastException if the opener passes another type.
        _infoList = (List<RuneStoneInfo>)param[0];
        _onSelect = (System.Action<RuneStoneInfo>)param[1];
        _onUnequip = (System.Action<RuneStoneInfo>)param[2];
        _selectGuid = (int)param[3];

        _isInit = false;
        tagList.SelectIndex(0);
        _isInit = true;
    }

    /// <summary>
    /// Same keys as the inventory panel, but with no equipped-first rule. Tag 0 orders by level and
    /// other tags by precious, with _sort_big true meaning higher first. The secondary key is
    /// always descending, and ascending config id breaks the final tie.
    /// </summary>
    int Sort(RuneStoneInfo lhs, RuneStoneInfo rhs)
    {
        var lhsCfg = RuneConfig.GetItem(lhs.Id);
        var rhsCfg = RuneConfig.GetItem(rhs.Id);
        switch (_sort_type)
        {
            case 0:
                {
                    if (lhs.Level < rhs.Level)
                    {
                        return _sort_big ? 1 : -1;
                    }
                    else if (lhs.Level > rhs.Level)
                    {
                        return _sort_big ? -1 : 1;
                    }
                    else
                    {
                        if (lhsCfg.precious < rhsCfg.precious)
                        {
                            return 1;
                        }
                        if (lhsCfg.precious > rhsCfg.precious)
                        {
                            return -1;
                        }
                        return lhsCfg.id.CompareTo(rhsCfg.id);
                    }
                }
            default:
                {
                    if (lhsCfg.precious < rhsCfg.precious)
                    {
                        return _sort_big ? 1 : -1;
                    }
                    else if (lhsCfg.precious > rhsCfg.precious)
                    {
                        return _sort_big ? -1 : 1;
                    }
                    else
                    {
                        if (lhs.Level < rhs.Level)
                        {
                            return 1;
                        }
                        if (lhs.Level > rhs.Level)
                        {
                            return -1;
                        }
                        return lhsCfg.id.CompareTo(rhsCfg.id);
                    }
                }
        }
    }

    /// <summary>
    /// Each tag click, including on the current tag, resets the direction to descending. Tag 2
    /// opens the effect picker, and any other tag clears the effect filter.
    /// </summary>
    void OnTagClick(int index)
    {
        _sort_type = index;
        _sort_big = true;
        imgArrow0.gameObject.transform.localEulerAngles = _sort_big ? new Vector3(0, 0, 180) : Vector3.zero;
        imgArrow1.gameObject.transform.localEulerAngles = _sort_big ? new Vector3(0, 0, 180) : Vector3.zero;
        switch (index)
        {
            case 2:
                groupEffect.SetActive(true);
                break;
            default:
                OnSelectEffect(-1);
                break;
        }
        updateRuneList(_selectGuid);
    }

    /// <summary>
    /// Flips the direction. Only the arrow matching index 0 or 1 rotates.
    /// </summary>
    public void OnSelecterClick(int index)
    {
        _sort_big = !_sort_big;
        if (index == 0)
        {
            imgArrow0.gameObject.transform.localEulerAngles = _sort_big ? new Vector3(0, 0, 180) : Vector3.zero;
        }
        else if (index == 1)
        {
            imgArrow1.gameObject.transform.localEulerAngles = _sort_big ? new Vector3(0, 0, 180) : Vector3.zero;
        }
        updateRuneList(_selectGuid);
    }

    void RefreshEffectList()
    {
        effectList.Refresh(EffectConfigName.Count, (index, go) =>
        {
            var txts = go.GetComponentsInChildren<Text>();
            foreach (var txt in txts)
            {
                txt.text = EffectConfigName[index];
            }
        });
    }

    public void OnEffectTagSelectClick()
    {
        groupEffect.SetActive(!groupEffect.activeSelf);
    }

    /// <summary>
    /// Choosing the active group again, or passing -1, clears the filter. The picker then closes
    /// and the list is rebuilt with no Guid.
    /// </summary>
    void OnSelectEffect(int index)
    {
        if (_curSelectEffectIndex == index)
        {
            _curSelectEffectIndex = -1;
        }
        else
        {
            _curSelectEffectIndex = index;
        }
        if (_curSelectEffectIndex == -1)
        {
            effectList.UnselectAll();
        }
        groupEffect.SetActive(false);
        RefreshTagEffectName();
        updateRuneList();
    }

    void RefreshTagEffectName()
    {
        if (_curSelectEffectIndex == -1)
        {
            txtEffectSelect.text = "效果";
            return;
        }
        txtEffectSelect.text = EffectConfigName[_curSelectEffectIndex];
    }
    /// <summary>
    /// Keeps the candidates whose Id appears in the chosen group's id list, sorts them, and hands
    /// them to runeList with OnSelect and OnUnequip.
    /// </summary>
    void updateRuneList(int Guid = -1, bool stayPage = false)
    {
        List<RuneStoneInfo> list = new List<RuneStoneInfo>();
        if (_curSelectEffectIndex == -1)
        {
            list.AddRange(_infoList);
        }
        else
        {
            List<RuneStoneInfo> tmp_list = new List<RuneStoneInfo>();
            foreach (var info in _infoList)
            {
                if (EffectConfigRune[_curSelectEffectIndex].IndexOf(info.Id) != -1)
                {
                    tmp_list.Add(info);
                }
            }
            list.AddRange(tmp_list);
        }
        list.Sort(Sort);
        runeList.Init(list, OnSelect, OnUnequip, Guid, stayPage);
    }
}
