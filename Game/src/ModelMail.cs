/*
 * Keeps the mail list pushed by the server and applies the results of receive-all and delete-all
 * locally. S2CSendMail replaces the list. The receive and delete replies then change that same
 * list in place and raise their events, so mails must be set before either reply arrives.
 */
using Framework;
using Google.Protobuf.Collections;
using System;

public class ModelMail : ModelBase<ModelMail>
{
    public event Action onDeleteAllMail;
    public event Action onReceivedAllMail;
    public RepeatedField<Mail> mails;

    public override void Init()
    {
        base.Init();
        NetworkManager.inst.RegisterMessageHandler<S2CSendMail>(S2CSendMail);
        NetworkManager.inst.RegisterMessageHandler<S2CMailReceiveAll>(S2CMailReceiveAll);
        NetworkManager.inst.RegisterMessageHandler<S2CMailDeleteAll>(S2CMailDeleteAll);
    }

    public override void OnDestory()
    {
        base.OnDestory();
        NetworkManager.inst.UnregisterMessagehandler<S2CSendMail>(S2CSendMail);
        NetworkManager.inst.UnregisterMessagehandler<S2CMailReceiveAll>(S2CMailReceiveAll);
        NetworkManager.inst.UnregisterMessagehandler<S2CMailDeleteAll>(S2CMailDeleteAll);
    }

    private void S2CSendMail(S2CSendMail msg)
    {
        mails = msg.Mails;
    }

    public void C2SMailReceiveAll()
    {
        if (CanReceive())
        {
            var msg = new C2SMailReceiveAll();
            NetworkManager.inst.Send(msg);
        }
    }

    public bool CanReceive()
    {
        // Returns true as soon as one mail is unreceived. An empty list gives false, so
        // C2SMailReceiveAll sends nothing.
        foreach (var mail in mails)
        {
            if (!mail.IsReceived)
            {
                return true;
            }
        }

        return false;
    }

    private void S2CMailReceiveAll(S2CMailReceiveAll msg)
    {
        SingletonTemplate<ModelMessage>.inst.ShowTopMessage("领取成功");
        // Every mail is marked received locally; no per-mail data is read from the reply.
        foreach (var mail in mails)
        {
            mail.IsReceived = true;
        }

        onReceivedAllMail?.Invoke();
    }

    public void C2SMailDeleteAll()
    {
        var msg = new C2SMailDeleteAll();
        NetworkManager.inst.Send(msg);
    }

    private void S2CMailDeleteAll(S2CMailDeleteAll msg)
    {
        // The loop walks backward so RemoveAt never shifts a mail that has not been visited yet.
        // For example, [received, unread, received] leaves [unread].
        for (var i = mails.Count - 1; i >= 0; i--)
        {
            if (mails[i].IsReceived)
            {
                mails.RemoveAt(i);
            }
        }

        onDeleteAllMail?.Invoke();
    }
}
