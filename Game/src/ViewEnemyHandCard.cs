/*
 * Enemy hand card view that keeps the card face hidden unless the card is observable. It plays
 * flip animations: the back turns in on show, and on use the back turns edge-on before the face
 * turns in from the same angle.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class ViewEnemyHandCard : ViewHandCard
{
    public override void ShowCardDirect(BattleHandCard card, bool isObservable = false)
    {
        if (isObservable)
        {
            base.ShowCardDirect(card, true);
        }
        else
        {
            // Only the card data is stored, and the face stays inactive so its content is not
            // shown.
            this.card = card;
            item.gameObject.SetActive(false);
            cardBack.gameObject.SetActive(true);
        }
    }

    public override IEnumerator UseCard()
    {
        // The back is reset flat, then turned to -90 degrees, where it is edge-on and can be
        // swapped for the face.
        cardBack.localRotation = Quaternion.Euler(0, 0, 0);
        cardBack.DOLocalRotate(new Vector3(0, -90, 0), 0.2f);
        yield return new WaitForSeconds(0.2f);
        RefreshCard();
        item.gameObject.SetActive(true);
        cardBack.gameObject.SetActive(false);
        item.transform.localRotation = Quaternion.Euler(0, -90, 0);
        item.transform.DOLocalRotate(Vector3.zero, 0.2f);
        _isShowTips = true;
        // This wait follows the 0.2 s face turn, so the whole use sequence takes 0.2 + 0.4 = 0.6
        // s.
        yield return new WaitForSeconds(0.4f);
    }
    
    protected override IEnumerator ShowAnim()
    {
        cardBack.gameObject.SetActive(true);
        cardBack.localRotation = Quaternion.Euler(0, -90, 0);
        cardBack.DOLocalRotate(Vector3.zero, 0.2f);
        item.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.3f);
    }
}
