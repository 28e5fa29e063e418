/*
 * One day cell of a sign-in calendar. Init shows the day label, whether the day is signed, and its
 * reward. A click sends the sign-in request only if the last Init allowed it.
 */
using Framework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIViewSignInItem : MonoBehaviour,IPointerClickHandler
{
    public GameObject signInObj;
    public Text textDay;
    public Image icon;
    public Text textNumber;

    private bool _canSignIn;

    public void Init(int day, bool signIn,bool canSignIn)
    {
        _canSignIn = canSignIn;
        textDay.text = $"第{day}天";
        signInObj.SetActive(signIn);
        var config = ValueConfig.GetItem(10035);
        // Every fifth day (5, 10, 15 and so on) uses the other coin sprite and the second value3
        // entry; other days use the first.
        if (day % 5 == 0)
        {
            icon.sprite = ResourceManager.inst.LoadAsset<Sprite>("UI/Sprites/Coin/102.png");
            textNumber.text = config.value3[1].ToString();
        }
        else
        {
            icon.sprite = ResourceManager.inst.LoadAsset<Sprite>("UI/Sprites/Coin/101.png");
            textNumber.text = config.value3[0].ToString();
        }
        
    }


    public void OnPointerClick(PointerEventData eventData)
    {
        if (_canSignIn)
        {
            ModelPlayer.inst.C2SSignIn();
        }
        
    }
}
