/*
 * One ground-hero slot. Init shows or hides its parts depending on whether it holds a hero, fills
 * in that hero's stats, and chooses between a retire button and a confirm button. Retire sends a
 * delete request for the stored index, and confirm passes that index to the callback.
 */
using System;
using Framework;
using UnityEngine;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;

public class UIHeroGroundItem : MonoBehaviour
{
    public AnimationPlayer anim;
    public Text textHp;
    public Text textMp;
    public Text textDeal;
    public Button btnRetirement;
    public Button btnConfirm;
    public Text textTitle;

    /// <summary>
    /// Index into the model's hero list as given by the caller; PanelHeroGround passes the
    /// page-adjusted index.
    /// </summary>
    private int _index;
    private Action<int> _callback;

    private void Awake()
    {
        btnRetirement.onClick.AddListener(OnBtnRetirementClick);
        btnConfirm.onClick.AddListener(OnBtnConfirmClick);
    }

    private void OnBtnRetirementClick()
    {
        ModelHeroGround.inst.C2SDeleteHeroGround(_index);
    }

    private void OnBtnConfirmClick()
    {
        _callback?.Invoke(_index);
    }

    public void Init(GroundHero info, int index, Action<int> callback)
    {
        _callback = callback;
        _index = index;
        anim.gameObject.SetActive(info != null);
        textHp.gameObject.SetActive(info != null);
        textMp.gameObject.SetActive(info != null);
        textDeal.gameObject.SetActive(info != null);
        // Retire shows when there is no callback and confirm when there is one, so the two never
        // appear together.
        btnRetirement.gameObject.SetActive(info != null && _callback == null);
        btnConfirm.gameObject.SetActive(info != null && _callback != null);
        textTitle.transform.parent.gameObject.SetActive(info != null);

        if (info != null)
        {
            HeroConfigItem item = HeroConfig.GetItem(info.HeroId);
            HerogrowConfigItem growItem = HerogrowConfig.GetItem(info.HeroId);
            AdvanAreaConfigItem areaItem = AdvanAreaConfig.GetItem(info.AdventureId);
            // A missing config row returns after the visibility changes, so the texts and
            // animation keep their earlier values.
            if (item == null || growItem == null || areaItem == null)
            {
                return;
            }

            anim.Play(item.anim);
            textHp.text = info.Hp.ToString();
            textMp.text = info.Mp.ToString();

            // choupai is indexed by level minus one, so level 1 reads element 0.
            textDeal.text = growItem.choupai[info.Level - 1].ToString();

            // A hero with no title hides the title's parent container.
            if (string.IsNullOrEmpty(areaItem.Title))
            {
                textTitle.transform.parent.gameObject.SetActive(false);
                return;
            }
            textTitle.text = areaItem.Title;
        }
    }
}
