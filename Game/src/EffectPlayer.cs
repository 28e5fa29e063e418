/*
 * Plays named frame effects under this object. It keeps a pool of UIFrameAnim instances per effect
 * name and reuses one that has stopped before instantiating another.
 */
using Framework;
using System.Collections.Generic;
using UnityEngine;

public class EffectPlayer : MonoBehaviour
{
    private Dictionary<string, List<UIFrameAnim>> _effectDict = new Dictionary<string, List<UIFrameAnim>>();

    public void Play(string effectName)
    {
        List<UIFrameAnim> list;
        if (!_effectDict.TryGetValue(effectName, out list))
        {
            list = new List<UIFrameAnim>();
            _effectDict.Add(effectName, list);
        }

        UIFrameAnim anim = null;
        foreach (var e in list)
        {
            if (!e.isPlaying)
            {
                anim = e;
                break;
            }
        }
        if (anim == null)
        {
            anim = ResourceManager.inst.InstantiateGameObject(effectName).GetComponent<UIFrameAnim>();
            anim.transform.SetParent(transform, false);
            // Because an effect here is non-looping with autoDisable, it sets isPlaying false and
            // hides itself after its last frame, which lets the search above reuse it.
            anim.playOnAwake = false;
            anim.loop = false;
            anim.autoDisable = true;
            list.Add(anim);
        }
        anim.gameObject.SetActive(true);
        anim.Play();
    }
}
