using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One tutorial step, the root of Guide/{id}.prefab. It shows the step's TutorialConfig text and
/// moves the guide on when btnNext is clicked or, for a battle step with lockCardIndex set, when
/// the player uses the hand card at that index.
/// </summary>
public class UIGuideStep : MonoBehaviour
{
    public float matchWidthOrHeight;
    public Text text;
    public Button btnNext;
    public int lockCardIndex = -1;

    private int _id;

    public void Init(int guideId)
    {
        _id = guideId;
        text.text = TutorialConfig.GetItem(guideId).text;
        if (lockCardIndex >= 0)
        {
            PanelManager.inst.GetPanel<PanelBattle>().LockGuideCard(lockCardIndex, Next);
        }
        else
        {
            btnNext.onClick.AddListener(Next);
        }
    }

    private void Next()
    {
        SingletonTemplate<ModelGuide>.inst.Next(_id);
    }
}
