/*
 * Waits while shown and returns to login once more than 20 seconds of frame time have accumulated.
 */
using Framework;
using Framework.LoadScene;
using Framework.UI;
using UnityEngine;

public class PanelReconnect : UIPanel
{
    private float _time = 0;
    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
    }

    public void Update()
    {
        _time += Time.deltaTime;
        if (_time > 20f)
        {
            ModelLogin.inst.ReturnLogin();
        }
    }
}
