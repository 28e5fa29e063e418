/*
 * Renders one ladder opponent row and its challenge cooldown. Init fills the hero animation and
 * stats from PvprobotConfig for robots, or from the player's own hero and grow config otherwise,
 * then clears the row's selection. Update recomputes the cooldown every frame against the server
 * time, and the challenge button hands the row index back to the callback from Init.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Framework.UI;

public class UIViewLadderHeroInfo : MonoBehaviour
{
    public AnimationPlayer anim;
    public Text textHp, textMp, textDeal, textName, textRank;
    public Text textTime;
    public UISelectorItem selectorItem;
    public Button btnChallenge;

    int _index = 0;
    Action<int> _callback;
    LadderPlayer _player;

    private void Awake()
    {
         btnChallenge.onClick.AddListener(OnBtnChallengeClick);
    }

    private void OnBtnChallengeClick(){
        _callback?.Invoke(_index);
    }

    private void RefreshTime()
    {
        // Before Init there is no player, so nothing is drawn.
        if(_player == null) {
            return;
        }

        // Seconds left; positive shows m:ss and disables selection, e.g. 125 shows "2:05".
        var time = _player.Cooldown - ModelSystem.inst.serverTime;
        if(time > 0) {
            textTime.transform.parent.gameObject.SetActive(true);
            selectorItem.SetEnabled(false);
            textTime.text = string.Format("{0}:{1:D2}", time/60, time%60);
        } else {
            // Once the cooldown is over the timer's parent is hidden and the row can be selected
            // again.
            textTime.transform.parent.gameObject.SetActive(false);
            selectorItem.SetEnabled(true);
        }
    }

    

    private void Update()
    {
        RefreshTime();
    }

    public void Init(LadderPlayer player, int index, Action<int> callback)
    {
        _index = index;
        _callback = callback;
        _player = player;
        // Robot rows take hp, mp, draw count and name from the robot table keyed by RobotId, and
        // the animation from that entry's hero.
        if(player.IsRobot) {
            var cfg = PvprobotConfig.GetItem(player.RobotId);
            var heroCfg = HeroConfig.GetItem(cfg.heroid);
            anim.Play(heroCfg.anim);
            textHp.text = cfg.hp.ToString();
            textMp.text = cfg.mp.ToString();
            textDeal.text = cfg.drawncard.ToString();
            textName.text = cfg.name;
            textRank.text = player.Rank.ToString();
        } else {
            var heroCfg = HeroConfig.GetItem(player.HeroInfo.HeroId);        
            var heroGrowCfg = HerogrowConfig.GetItem(player.HeroInfo.HeroId);
            anim.Play(heroCfg.anim);
            textHp.text = player.HeroInfo.Hp.ToString();
            textMp.text = player.HeroInfo.Mp.ToString();
            // Indexed by level minus one, so Level 1 reads entry 0.
            textDeal.text = heroGrowCfg.choupai[player.HeroInfo.Level-1].ToString();
            textName.text = player.Name;
            textRank.text = player.Rank.ToString();
        }
        // Each Init leaves the row unselected.
        selectorItem.SetSelectState(false);
    }
}
