/*
 * Handles Unity IAP store callbacks and has each completed purchase verified by the game server.
 * When the store reports a purchase with a receipt, the receipt is parsed, tagged with the current
 * pay or month-card flag, and cached to a file. Its payload is then posted to the server, and a
 * successful post deletes the cache. Store initialization keeps the controller and the Apple
 * extensions and logs every product.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Networking;
using quicksdk;

public class PurchaseManager : Framework.SingletonBehaviour<PurchaseManager>, IStoreListener
{
    private IStoreController controller;
    private IAppleExtensions m_AppleExtensions;

    /// <summary>
    /// Mirrors the fields of the store's unified receipt JSON so JsonUtility can fill it, plus the
    /// flag saved with it.
    /// </summary>
    private class PayResponse
    {
        public string Store;
        public string TransactionID;
        public string Payload;
        public bool isPayOrMonthCard;
    }

    private bool _isInPurchase;
    private bool _isPayOrMonthCard;


    /// <summary>
    /// This is a single cache file under persistentDataPath. Each save overwrites it, so only the
    /// latest receipt is kept.
    /// </summary>
    static string ReceiptPath
    {
        get
        {
            return Path.Combine(Application.persistentDataPath, "pay.bytes");
        }
    }

    void SaveReceipt(PayResponse pay)
    {
        if (pay != null)
        {
            File.WriteAllText(ReceiptPath, JsonUtility.ToJson(pay));
        }
    }

    private void DeleteReceipt()
    {
        if (File.Exists(ReceiptPath))
        {
            Debug.Log("delete receipt cache");
            File.Delete(ReceiptPath);
        }
    }

    public void ResumeReceipt()
    {
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        this.controller = controller;
        m_AppleExtensions = extensions.GetExtension<IAppleExtensions>();
        m_AppleExtensions.RegisterPurchaseDeferredListener(OnDeferred);
        foreach (var item in controller.products.all)
        {
            Debug.LogFormat("product id={0}, desc={1}, price={2}, receipt={3}, payout={4}, storeSpecificId={5}",
                item.definition.id, item.metadata.localizedDescription, item.metadata.localizedPriceString, item.receipt, item.definition.payout, item.definition.storeSpecificId);
        }
        Debug.Log(" Purchase Initialized success ");
    }

    private void OnDeferred(Product item)
    {
        Debug.Log("Purchase deferred: " + item.definition.id);
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.LogError("init purchase failed " + error.ToString());
    }

    /// <summary>
    /// 购买成功
    /// </summary>
    /// <param name="e"></param>
    /// <returns></returns>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        // Any exception while parsing or starting the post is logged, and the purchase is still
        // reported Complete.
        try
        {
            if (e.purchasedProduct.hasReceipt)
            {
                var pay = JsonUtility.FromJson<PayResponse>(e.purchasedProduct.receipt);
                Debug.Log("Purchase OK: " + e.purchasedProduct.definition.id);
                pay.isPayOrMonthCard = _isPayOrMonthCard;
                SaveReceipt(pay);

                // The flag picks the endpoint: true posts to iosPay, false to iosMonthCard.
                var url = string.Format("http://{0}/{1}", ModelLogin.inst.server.HTTPHost, _isPayOrMonthCard ? "iosPay" : "iosMonthCard");
                StartCoroutine(VerifyReceipt(pay.Payload, url));
            }
        }
        catch (Exception ex)
        {
            Debug.LogError(ex);
        }

        // Complete tells Unity IAP the purchase is finished, so it is not delivered again as
        // pending; the cached file is what remains until verification succeeds.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
    {
        Debug.LogFormat("Purchase Failed id={0}, msg={1}", item.definition.id, r);
        _isInPurchase = false;
    }

    public void DoPurchase(string productId, bool isPayOrMonthCard)
    {
    }


    IEnumerator VerifyReceipt(string receipt, string url)
    {
        var from = new WWWForm();
        from.AddField("account", ModelLogin.inst.account);
        from.AddField("receipt", receipt);
        var webRequest = UnityWebRequest.Post(url, from);
        yield return webRequest.SendWebRequest();
        // On an HTTP or network error the cached receipt file stays on disk and the purchase flag
        // is not reset.
        if (webRequest.isHttpError || webRequest.isNetworkError)
        {
            Debug.LogError(webRequest.error);
        }
        else
        {
            DeleteReceipt();
            _isInPurchase = false;
        }
    }
}
