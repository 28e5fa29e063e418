/*
 * Shows one frame animation at a time as a child of this object, replacing any previous one. Size,
 * material and color changes go to the first RawImage found under it.
 */
using Framework;
using UnityEngine;
using UnityEngine.UI;

public class AnimationPlayer : MonoBehaviour
{
    public UIFrameAnim anim;

    public bool isPlaying
    {
        get
        {
            // Stop does not clear anim; once its object is destroyed, Unity's null comparison on
            // it turns true and isPlaying reports false.
            return anim != null && anim.isPlaying;
        }
    }

    public void Play(string animName)
    {
        Stop();

        // Stop only queues destruction for the end of the frame, so the old children are removed
        // at once here. Index 0 is used because each removal shifts the rest down.
        var count = transform.childCount;
        if (count > 0)
        {
            for (var i = 0; i < count; i++)
            {
                DestroyImmediate(transform.GetChild(0).gameObject);
            }
        }

        anim = ResourceManager.inst.InstantiateGameObject(animName).GetComponent<UIFrameAnim>();
        anim.transform.SetParent(transform, false);
    }

    public void Stop()
    {
        var count = transform.childCount;
        // Destroy is deferred, so childCount stays valid and GetChild(i) reaches every child
        // during this loop.
        for (var i = 0; i < count; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
    }

    public void SetNativeSize()
    {
        transform.GetComponentInChildren<RawImage>().SetNativeSize();
    }

    public void SetMaterial(Material mat)
    {
        transform.GetComponentInChildren<RawImage>().material = mat;
    }

    public void SetColor(Color color)
    {
        transform.GetComponentInChildren<RawImage>().color = color;
    }
}
