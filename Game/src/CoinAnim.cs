/*
 * Plays the CoinAnim animator state, then tweens every child coin to target and hides the object
 * once the tweens are done.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class CoinAnim : MonoBehaviour
{
    public Transform target;
    public Animator anim;

    public void Play()
    {
        gameObject.SetActive(true);
        anim.enabled = true;
        anim.Play("CoinAnim", 0, 0);
        StartCoroutine(DelayCall());
    }

    private IEnumerator DelayCall()
    {
        yield return new WaitForSeconds(1.3f);
        // The animator is disabled first so it no longer drives the child transforms while DOMove
        // moves them.
        anim.enabled = false;

        var childCount = transform.childCount;
        for (var i = 0; i < childCount; i++)
        {
            transform.GetChild(i).DOMove(target.position, Random.Range(0.3f, 0.6f));
        }

        // 0.6 s matches the longest random tween time, so hiding waits for every coin to arrive.
        yield return new WaitForSeconds(0.6f);
        gameObject.SetActive(false);
    }
}
