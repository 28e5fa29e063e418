/*
 * Keeps the shop state the server sends and checks purchases on the client before sending them.
 * Init registers handlers for the shop-data and item-get messages, and OnDestory removes the same
 * ones. Each S2CShopData replaces data and raises onDataUpdate. The buy methods check the player's
 * Diamond count, play a sound and send a request. The query methods compare times stored in data
 * with ModelSystem's server clock, so they need data, which stays null until the first S2CShopData
 * arrives.
 */
using System;
using Framework;
using Framework.UI;
using UnityEngine;

public class ModelShop : ModelBase<ModelShop>
{
    public ShopData data { get; private set; }

    public event Action onDataUpdate;

    public override void Init()
    {
        base.Init();
        SingletonBehaviour<NetworkManager>.inst.RegisterMessageHandler<S2CGetItem>(S2CGetItem);
        SingletonBehaviour<NetworkManager>.inst.RegisterMessageHandler<S2CShopData>(S2CShopData);
    }

    public override void OnDestory()
    {
        base.OnDestory();
        SingletonBehaviour<NetworkManager>.inst.UnregisterMessagehandler<S2CGetItem>(S2CGetItem);
        SingletonBehaviour<NetworkManager>.inst.UnregisterMessagehandler<S2CShopData>(S2CShopData);
    }

    private void S2CShopData(S2CShopData msg)
    {
        this.data = msg.Data;
        onDataUpdate?.Invoke();
    }

    private void S2CGetItem(S2CGetItem msg)
    {
        // Opens the item panel with the granted items; this model does not record them.
        SingletonTemplate<PanelManager>.inst.OpenPanel<PanelItemGet>(msg.Items);
    }

    public void C2SBuyShopItem(int heroId)
    {
        // This is only a client-side check: below 30 Diamond the request is not sent.
        if (SingletonTemplate<ModelPlayer>.inst.info.Diamond < 30)
        {
            SingletonTemplate<ModelMessage>.inst.ShowTopMessage("血钻不足!");
            return;
        }
        SingletonBehaviour<AudioManager>.inst.Play("gold");
        C2SBuyShopItem msg = new C2SBuyShopItem();
        msg.HeroId = heroId;
        SingletonBehaviour<NetworkManager>.inst.Send(msg);
    }

    public void C2SBuyShopDaily()
    {
        if (SingletonTemplate<ModelPlayer>.inst.info.Diamond < 200)
        {
            SingletonTemplate<ModelMessage>.inst.ShowTopMessage("血钻不足!");
            return;
        }
        // When today's daily purchase is already used, the method returns without a message or a
        // request.
        if (CanBuyDaily())
        {
            SingletonBehaviour<AudioManager>.inst.Play("gold");
            C2SBuyShopDaily msg = new C2SBuyShopDaily();
            SingletonBehaviour<NetworkManager>.inst.Send(msg);
        }
    }

    public void C2SBuyShopResume()
    {
        if (SingletonTemplate<ModelPlayer>.inst.info.Diamond < 200)
        {
            SingletonTemplate<ModelMessage>.inst.ShowTopMessage("血钻不足!");
            return;
        }
        SingletonBehaviour<AudioManager>.inst.Play("gold");
        C2SBuyShopResume msg = new C2SBuyShopResume();
        SingletonBehaviour<NetworkManager>.inst.Send(msg);
        // The success message is shown as soon as the request is sent, without waiting for a
        // server reply.
        SingletonTemplate<ModelMessage>.inst.ShowTopMessage("购买成功");
    }

    public bool IsInGift(int heroId)
    {
        int cooldownDay = GetCooldownDay(heroId);
        return cooldownDay > 0;
    }

    /// <summary>
    /// TimeSpan.Days on epoch seconds gives whole days since 1970, so the result is the day-number
    /// gap from the server clock to the first matching item's Time. For example, Time 259200 (day
    /// 3) and serverTime 100000 (day 1) give 2. It returns 0 when no item matches, and a negative
    /// value once that day has passed.
    /// </summary>
    public int GetCooldownDay(int heroId)
    {
        TimeSpan now = TimeSpan.FromSeconds(SingletonTemplate<ModelSystem>.inst.serverTime);
        foreach (ShopItemData item in data.ItemDatas)
        {
            if (item.HeroId == heroId)
            {
                TimeSpan time = TimeSpan.FromSeconds(item.Time);
                return time.Days - now.Days;
            }
        }
        return 0;
    }

    public bool CanBuyHeroItem(int heroId)
    {
        DateTime now = SingletonTemplate<ModelSystem>.inst.GetNow();
        foreach (ShopItemData item in data.ItemDatas)
        {
            if (item.HeroId == heroId)
            {
                DateTime buyTime = SingletonTemplate<ModelSystem>.inst.GetDate(item.Time);
                // True when the current year, month or day is greater than the purchase's. If
                // bought on the 10th, the 11th of the same month gives true and the 10th gives
                // false. A hero with no record returns true below.
                if (now.Year > buyTime.Year || now.Month > buyTime.Month || now.Day > buyTime.Day)
                    return true;
                else
                    return false;
            }
        }
        return true;
    }

    public bool CanBuyDaily()
    {
        DateTime buyTime = SingletonTemplate<ModelSystem>.inst.GetDate(data.LastDailyTime);
        DateTime now = SingletonTemplate<ModelSystem>.inst.GetNow();
        return now.Year > buyTime.Year || now.Month > buyTime.Month || now.Day > buyTime.Day;
    }

    public bool CanBuyResume()
    {
        DateTime buyTime = SingletonTemplate<ModelSystem>.inst.GetDate(data.LastResumeTime);
        DateTime now = SingletonTemplate<ModelSystem>.inst.GetNow();
        return now.Year > buyTime.Year || now.Month > buyTime.Month || now.Day > buyTime.Day;
    }

}
