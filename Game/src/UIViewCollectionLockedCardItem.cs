/*
 * Draws one card unlock entry. A card counts as unlocked if ModelCollection says so, or if current
 * progress meets the first requirement set in its config. Those requirements are checked in this
 * order: hero wins, then damage level, then health level. While the card is locked, the progress
 * is written as "current/required", the card is grayed and the lock overlay is shown. Clicking
 * passes the config to the card tips only while the overlay is active.
 */
using Framework;
using UnityEngine;
using UnityEngine.UI;

public class UIViewCollectionLockedCardItem : MonoBehaviour
{
    public CardItem item;
    public GameObject locked;
    public Text textLock;

    private CardlockConfigItem _cfg;

    public void Init(CardlockConfigItem cfg)
    {
        _cfg = cfg;
        var isUnlock = SingletonTemplate<ModelCollection>.inst.IsCardUnlock(cfg.cardId);
        if (!isUnlock)
        {
            // Only the first positive requirement field is checked; for example heroWin 10 with 7
            // wins shows "7/10" and the card stays locked.
            if(cfg.heroWin > 0)
            {
                var winCount = SingletonTemplate<ModelMission>.inst.GetHeroMissionCount(cfg.hero);
                if (winCount >= cfg.heroWin)
                {
                    isUnlock = true;
                }
                else
                {
                    textLock.text = string.Format("{0}/{1}", winCount, cfg.heroWin);
                }
            }
            else if(cfg.heroDmglevel > 0)
            {
                var hero = SingletonTemplate<ModelPlayer>.inst.GetHeroInfo(cfg.hero);
                // A hero the player does not have counts as level 0.
                var level = hero?.DamageLevel ?? 0;
                if (level >= cfg.heroDmglevel)
                {
                    isUnlock = true;
                }
                else
                {
                    textLock.text = string.Format("{0}/{1}", level, cfg.heroDmglevel);
                }
            }
            else if (cfg.heroHplevel > 0)
            {
                var hero = SingletonTemplate<ModelPlayer>.inst.GetHeroInfo(cfg.hero);
                var level = hero?.HealthLevel ?? 0;
                if (level >= cfg.heroHplevel)
                {
                    isUnlock = true;
                }
                else
                {
                    textLock.text = string.Format("{0}/{1}", level, cfg.heroHplevel);
                }
            }
        }
        locked.SetActive(!isUnlock);
        item.SetGray(!isUnlock);
        item.Init(cfg.cardId, 1, true);
        item.SetLockInfo(GetLockInfo());
        item.onClick = OnPointerClick;
        item.isClickShowTips = false;
    }

    string GetLockInfo()
    {
        // Uses the same order as Init; if no requirement is positive, val stays null.
        object val = null;
        if (_cfg.heroWin > 0)
        {
            val = _cfg.heroWin;
        }
        else if (_cfg.heroDmglevel > 0)
        {
            val = _cfg.heroDmglevel;
        }
        else if (_cfg.heroHplevel > 0)
        {
            val = _cfg.heroHplevel;
        }
        var hero = HeroConfig.GetItem(_cfg.hero);
        // The config's desc is a format string that gets the hero name as {0} and the required
        // value as {1}.
        return string.Format(_cfg.desc, hero.name, val);
    }

    public void OnPointerClick(int cardId)
    {
        // The config is passed only while the lock overlay is shown; an unlocked card passes null.
        item.ShowCardTips(locked.activeSelf ? _cfg : null);
    }
}
