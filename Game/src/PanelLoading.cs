/*
 * Plays a timed fake loading bar: ShowFakeLoading schedules the handler shortly after start and
 * raises the slider in tenths of the duration, then the panel closes itself through PanelManager.
 */
using UnityEngine;
using System;
using Framework.UI;
using UnityEngine.UI;

public class PanelLoading : UIPanel
{

    private float duration = 1f;
    public GameObject BigLoading;
    public Slider slider;
    static bool IS_FIRST = true;
    private float progress;
    private Action handler;
    /// <summary>
    /// Clamps to 0.1 to 1, so the bar never looks empty; 0.01 shows as 0.1.
    /// </summary>
    public void SetProgress(float value)
    {
        if (value < 0.1f)
        {
            value = 0.1f;
        }
        else
        {
            if (value > 1)
            {
                value = 1;
            }
        }
        slider.value = value;
    }

    public void ShowFakeLoading(Action handler, float duration = 1)
    {
        // The large loading view shows only while the static IS_FIRST flag is true.
        BigLoading.SetActive(IS_FIRST);
        this.handler = handler;
        this.duration = duration;

        SetProgress(0.01f);
        Invoke("RunHandler", 0.1f);
        InvokeRepeating("SetFakeProgress", 0, duration / 10);
    }

    void RunHandler()
    {
        if (handler != null)
        {
            handler();
            handler = null;
        }
    }
    /// <summary>
    /// With duration 1 the ticks come every 0.1 s starting at once; progress passes 1.01 on the
    /// eleventh tick, at about 1 s, and CancelInvoke also drops a RunHandler still pending.
    /// </summary>
    void SetFakeProgress()
    {
        progress += duration / 10;
        SetProgress(progress / duration * 1);
        if (progress > duration+0.01f)
        {
            CancelInvoke();
            progress = 0;
            PanelManager.inst.ClosePanel<PanelLoading>();
        }
    }

}
