/*
 * Lists ModelMail's mails as tags and shows the selected mail's text, attached items and received
 * state. Refresh runs on open and after the receive-all and delete-all events, switching between
 * the empty view and the content view, then rebuilds the tags and selects the first one. Both bulk
 * buttons only send requests; the view changes when the model's events come back.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Framework.UI;

using UObject = UnityEngine.Object;

public class PanelMail : UIPanel
{
    public GameObject noMailGo;
    public GameObject contentGo;
    public UISelectorList tagList;
    public Text textContent;
    public UIList itemList;
    public Button btnReceiveAll;
    public Button btnDeleteAll;
    public GameObject btnReceived;

    protected override void Awake()
    {
        base.Awake();
        tagList.SetSelectAction(OnTagSelect);
        btnReceiveAll.onClick.AddListener(OnButtonReceiveAllClick);
        btnDeleteAll.onClick.AddListener(OnButtonDeleteAllClick);
    }

    protected override void AddListeners()
    {
        base.AddListeners();
        ModelMail.inst.onDeleteAllMail += Refresh;
        ModelMail.inst.onReceivedAllMail += Refresh;
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        ModelMail.inst.onDeleteAllMail -= Refresh;
        ModelMail.inst.onReceivedAllMail -= Refresh;
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        Refresh();
    }

    protected void Refresh()
    {
        var mails = ModelMail.inst.mails;
        // A null list and an empty list are both treated as no mail.
        var hasMail = mails != null && mails.Count > 0;
        noMailGo.SetActive(!hasMail);
        contentGo.SetActive(hasMail);

        btnReceiveAll.gameObject.SetActive(hasMail);
        btnDeleteAll.gameObject.SetActive(hasMail);

        // The received marker is only forced off here; with mail it is set by OnTagSelect.
        if(!hasMail) {
            btnReceived.SetActive(false);
        }

        if(mails != null) {
            tagList.Refresh(mails.Count, (index, go) => {
                var mail = mails[index];
                go.GetComponentInChildren<Text>().text = mail.Title;
            });

            // When SelectIndex(0) returns false, the content text is emptied and the item list
            // hidden so no earlier mail stays on screen.
            if(!tagList.SelectIndex(0)) {
                textContent.text = "";
                itemList.HideAll();
            }          
        }
    }

    /// <summary>
    /// index comes from the tag list and is used directly into mails, so it must still match the
    /// tags built in Refresh.
    /// </summary>
    void OnTagSelect(int index)
    {
        var mails = ModelMail.inst.mails;
        if(mails != null && mails.Count > 0) {
            var mail = mails[index];
            textContent.text = mail.Content;
            itemList.Foreach<UIViewItem>(mail.Items.Count, (i, item) => {
                item.Init(mail.Items[i]);
            });
            // Shows the marker only for a mail whose IsReceived is set.
            btnReceived.SetActive(mail.IsReceived);
        } else {
            btnReceived.SetActive(false);
        }
    }


    private void OnButtonReceiveAllClick() {
        ModelMail.inst.C2SMailReceiveAll();
    }

    private void OnButtonDeleteAllClick() {
        ModelMail.inst.C2SMailDeleteAll();
    }

    
}
