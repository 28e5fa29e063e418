/*
 * One boss row in PanelTaskMain. It shows the monster's animation and name, three reward slots,
 * the hero required to finish the adventure, and finished or unfinished visuals.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class UIViewTaskMainItem : MonoBehaviour
{
    public AnimationPlayer anim;
    public Text textBossName;
    public UIList rewardList; 
    public Image imgPro;
    public Text textHeroName;
    public GameObject backUnfinish;
    public GameObject backfinish;
    
    public GameObject finish;
    public GameObject unfinish;

    public UISelectorItem item;

    private TaskAdventure _info;
    public void Init(TaskAdventure info)
    {
        _info = info;
        var cfg = MonsterConfig.GetItem(_info.MonsterId);
        anim.Play(cfg.anim);
        textBossName.text = cfg.name;
        //产出
        rewardList.Refresh(3,(index,go) =>
        {
            var img = go.GetComponent<Image>();
            var text = go.GetComponentInChildren<Text>();
            if (index == 0)
            {
                img.sprite = ResourceManager.inst.LoadAsset<Sprite>("UI/Sprites/Coin/102.png");
                text.text = $"x{info.Reward.Diamond}";
            }
            else if(index == 1)
            {
                var itemCfg = ItemConfig.GetItem(info.Reward.ItemId);
                img.sprite = ResourceManager.inst.LoadAsset<Sprite>(itemCfg.picture);
                text.text = $"x{info.Reward.Count}";
            }
            else if (index == 2)
            {
                img.sprite = ResourceManager.inst.LoadAsset<Sprite>("UI/Sprites/item/999.png");
                text.text = $"x5";
            }
        });
        var heroCfg = HeroConfig.GetItem(_info.HeroId);
        imgPro.sprite = ResourceManager.inst.LoadAsset<Sprite>(heroCfg.smallpicture);
        textHeroName.text = $"限<color=#0000ff>{heroCfg.name}</color>完成";

        // Each background pair and marker pair is always set to opposite states.
        backUnfinish.SetActive(!_info.IsFinish);
        backfinish.SetActive(_info.IsFinish);
        
        finish.SetActive(_info.IsFinish);
        unfinish.SetActive(!_info.IsFinish);

        // A finished adventure gets a muted name colour and has its selector item disabled.
        if (_info.IsFinish)
        {
            // Colours are written as 0–255 channel values divided by 255 to fit Unity's 0–1 range.
            textBossName.color = new Color(135f / 255, 160f / 255, 102f / 255);
            item.SetEnabled(false);
        }
        else
        {
            textBossName.color = new Color(162f / 255, 67f / 255, 61f / 255);
            item.SetEnabled(true);
        }
        
    }
}
