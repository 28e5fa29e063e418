/*
 * Passes top-of-screen text to onShowTopMessage subscribers; with no subscribers, the text is
 * dropped.
 */
using System;

public class ModelMessage : ModelBase<ModelMessage>
{
    public event Action<string> onShowTopMessage;
    public void ShowTopMessage(string msg)
    {
        onShowTopMessage?.Invoke(msg);
    }
}
