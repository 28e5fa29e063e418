/*
 * Announces an unlocked hero given its id by showing its name and animation and playing the unlock
 * sound.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelNewHero : UIPanel
{
    public Text textName;
    public AnimationPlayer anim;

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);

        HeroConfigItem cfg = HeroConfig.GetItem((int)param[0]);
        // An unknown id closes the panel before anything is shown or played.
        if(cfg == null)
        {
            OnClose();
            return;
        }

        textName.text = cfg.name;
        anim.Play(cfg.anim);

        Framework.SingletonBehaviour<AudioManager>.inst.Play("hero_unlock");
    }
}
