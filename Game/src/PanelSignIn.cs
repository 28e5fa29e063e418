/*
 * Monthly sign-in calendar. It enables signing when today's date is past the last sign-in and
 * marks the days already signed this month. It redraws whenever ModelPlayer reports a sign-in
 * update.
 */
using System;
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelSignIn : UIPanel
{
    public UIList list;

    public Button btnSign;

    protected override void AddListeners()
    {
        base.AddListeners();
        ModelPlayer.inst.onSignInUpdate += Refresh;
    }

    /// <summary>
    /// The subscription is removed only on destroy, so Refresh keeps running on updates while the
    /// panel is closed but still alive.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        ModelPlayer.inst.onSignInUpdate -= Refresh;
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        Refresh();
    }

    private void Refresh()
    {
        var now = SingletonTemplate<ModelSystem>.inst.GetNow();
        var signInInfo = ModelPlayer.inst.info.SignInInfo;
        // With no sign-in info, time 0 stands for the last sign-in.
        var last = SingletonTemplate<ModelSystem>.inst.GetDate(signInInfo == null ? 0 : signInInfo.SignInTime);
        // Enabled when now's year, month or day is greater than the last sign-in's. Last on the
        // 5th and now the 6th of the same month enables it; the same day disables it.
        btnSign.interactable = now.Year > last.Year || now.Month > last.Month || now.Day > last.Day;
        
        int days = signInInfo == null ? 0 : signInInfo.Days;
        //新的月份
        if (now.Month != last.Month || now.Year != last.Year)
        {
            // The signed count from a previous month or year does not carry over.
            days = 0;
        }

        var dayCount = DateTime.DaysInMonth(now.Year, now.Month);
        list.Foreach<UIViewSignInItem>(dayCount, (index, item) =>
        {
            // Items are 1-based days. With days 3, days 1 to 3 show as signed. isToday is always
            // false here.
            var needIndex = index + 1;
            var hasSign = needIndex <= days;
            var isToday = false;
            item.Init(needIndex, hasSign, isToday);
        });
    }

    public void OnBtnSignClick()
    {
        ModelPlayer.inst.C2SSignIn();
    }
}
