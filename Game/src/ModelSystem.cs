/*
 * Holds an estimate of the server clock in Unix seconds and keeps the connection alive. serverTime
 * is set from each S2CServerTime message and moved forward locally between messages by Update.
 * GetNow and GetDate turn such seconds into local DateTime values for the other models' date
 * checks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Framework;
using Framework.UI;
using UnityEngine;

public class ModelSystem : ModelBase<ModelSystem>
{
    public long serverTime { get; private set; }

    private float accTime = 0.0f;

    public override void Init()
    {
        SingletonBehaviour<NetworkManager>.inst.RegisterMessageHandler<S2CServerTime>(S2CServerTime);
        SingletonBehaviour<GameManager>.inst.StartCoroutine(Heartbeat());
    }

    public override void OnDestory()
    {
        base.OnDestory();
        SingletonBehaviour<NetworkManager>.inst.UnregisterMessagehandler<S2CServerTime>(S2CServerTime);
    }

    private void S2CServerTime(S2CServerTime msg)
    {
        this.serverTime = msg.Time;
    }

    /// <summary>
    /// Runs forever on GameManager's coroutine and sends a heartbeat every 60 seconds, but only
    /// while connected.
    /// </summary>
    IEnumerator Heartbeat()
    {
        while (true)
        {
            bool isConnected = SingletonBehaviour<NetworkManager>.inst.networkState == NetworkManager.ENetworkState.Connected;
            if (isConnected)
            {
                C2SHeartbeat msg = new C2SHeartbeat();
                SingletonBehaviour<NetworkManager>.inst.Send(msg);
            }
            yield return new WaitForSeconds(60.0f);
        }
    }

    public DateTime GetNow()
    {
        // Converts the moment to local time, so the returned dates use the device time zone at that
        // moment, not the server's.
        return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(serverTime));
    }

    public DateTime GetDate(long time)
    {
        return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(time));
    }

    public void Update()
    {
        // Unscaled time keeps this clock running when the game's time scale changes. The remainder
        // is carried over, so 0.98 plus a 0.05 frame adds one second and leaves 0.03.
        accTime += Time.unscaledDeltaTime;
        if (accTime >= 1.0f)
        {
            serverTime += 1;
            accTime -= 1.0f;
        }
    }

}
