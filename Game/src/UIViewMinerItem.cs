/*
 * A mining slot that shows its content only when given slot data and sends a receive request for
 * its index when clicked.
 */
using UnityEngine;
using UnityEngine.EventSystems;
/// <summary>
/// 挖矿槽
/// </summary>
public class UIViewMinerItem : MonoBehaviour, IPointerClickHandler
{
    public GameObject show;
    public GameObject tips;

    MinerSlotData _data;
    int _index;

    public void Init(MinerSlotData data, bool isUnlock, int index)
    {
        _data = data;
        _index = index;
        show.SetActive(data != null);
        tips.SetActive(data != null);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Sent on any click, with or without slot data.
        ModelMiner.inst.C2SReceiveMiner(_index);
    }
}
