/*
 * Flipbook animation for a RawImage. Update adds up frame time and, every 1/frame seconds, shows
 * the current texture and advances the index. At the last texture it either stops or wraps to the
 * start, raising onFinished in both cases.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(RawImage))]
public class UIFrameAnim : MonoBehaviour
{
    public Texture2D[] textures;
    public int frame = 12;
    public bool loop = true;
    public bool playOnAwake = true;
    public bool autoDisable = false;
    public bool autoNativeSize = false;
    private float _interval;
    private float _timeAcc;
    private int _index;
    public bool isPlaying { get; private set; }
    private RawImage _img;
    public event System.Action onFinished;

    public void Play()
    {
        gameObject.SetActive(true);
        _index = 0;
        isPlaying = true;
        ApplyImg();
    }

    public void Stop()
    {
        isPlaying = false;
    }

    private void Awake()
    {
        _img = GetComponent<RawImage>();
        // The interval is computed once here, so later changes to frame have no effect. frame 12
        // gives about 0.083 s; frame 0 gives infinity, so playback never advances.
        _interval = 1f / frame;

        if (_img == null || textures.Length == 0)
        {
            enabled = false;
        }
        else
        {
            if (playOnAwake)
            {
                isPlaying = true;
                ApplyImg();
            }
        }
    }

    private void Update()
    {
        if (!isPlaying)
        {
            return;
        }

        _timeAcc += Time.deltaTime;
        if (_timeAcc >= _interval)
        {
            // The texture is applied before the index moves, so frame 0, already shown by Play, is
            // shown again on the first tick. With three textures, the tick that shows texture 2
            // also reaches the end.
            ApplyImg();
            IndexInc();
            // Leftover time past the interval is dropped, so frames never come faster than one per
            // Update.
            _timeAcc = 0;
        }
    }

    private void ApplyImg()
    {
        _img.texture = textures[_index];
        if (autoNativeSize)
        {
            _img.SetNativeSize();
        }
    }

    private void IndexInc()
    {
        _index++;
        if (_index >= textures.Length)
        {
            if (!loop)
            {
                if (autoDisable)
                {
                    gameObject.SetActive(false);
                }
                isPlaying = false;
            }
            else
            {
                _index = 0;
            }
            // In loop mode this runs at every wrap, not just once.
            if (onFinished != null)
            {
                onFinished();
            }
        }
    }
}
