/*
 * Coin store panel: on enable it shows the total, fills every configured UIGoods entry and plays
 * the popup animation. A DoBuyCoins broadcast from an entry carries its id, and the matching
 * item's product id goes to the game center plugin's Pay. The Pay callback adds that product's
 * coins to the total and broadcasts DoUpdateCoin to refresh the labels.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using System;
using System.Security;
using Omen;

[Serializable]
public class StoreItemData
{
    public string ItemBundleName;
    public int ID;          // 购买道具的ID
    public int CoinsNumber; // 购买金币的数量
    public float Price;
    public string ProductId;

    public UIGoods GoodObj;
}

public class UIStore : MonoBehaviour
{
    public GameObject StorePannel;
    public TextMeshProUGUI TotalCoins;

    [SerializeField]
    private List<StoreItemData> ListStoreItem = new List<StoreItemData>();

    void Start()
    {
        NotificationDelegateCenter.DefaultCenter.addEventListener("DoBuyCoins", doBuyCoin);
        NotificationDelegateCenter.DefaultCenter.addEventListener(EventsManager.DoUpdateCoin, doUpdateCoin);
    }

    void OnDestroy()
    {
        NotificationDelegateCenter.DefaultCenter.removeEventListener("DoBuyCoins", doBuyCoin);
        NotificationDelegateCenter.DefaultCenter.removeEventListener(EventsManager.DoUpdateCoin, doUpdateCoin);
    }

    void OnEnable()
    {
        // Passing null works because doUpdateCoin ignores its argument.
        doUpdateCoin(null);
        InitStoreItem();
        UIPopupAnimation.WindowPopup(this.StorePannel, "onWindowPopupComplete");
    }

    private void InitStoreItem()
    {
        // Each StoreItemData needs its GoodObj assigned; the order of setup does not matter.
        for (int i = ListStoreItem.Count - 1; i >= 0; i--)
        {
            UIGoods item = ListStoreItem[i].GoodObj;
            item.Setup(ListStoreItem[i].ID, ListStoreItem[i].CoinsNumber, ListStoreItem[i].Price);
        }
    }

    private void doBuyCoin(Omen.Notification data)
    {
        // UIGoods.OnClickBuy puts the id into the hashtable as an int, so the unboxing cast
        // matches.
        int goodId = (int)data.data["id"];

        var info = ListStoreItem.Find(item => item.ID == goodId);
        if (info == null)
        { return; }


        // 支付接口
        MaxGameCenterPlugin.GameCenterPlugin.Instance.Pay(info.ProductId, (productId, result) => {

            // Coins are looked up again from the product id that the callback reports, and an
            // unknown id adds 0.
            int coins = GetCoinNumbers(productId);

            GlobalData.SharedInstance()._totalScore += coins;

            Omen.NotificationDelegateCenter.DefaultCenter.dispatchEvent(EventsManager.DoUpdateCoin);
        });
    }

    private int GetCoinNumbers(string productId)
    {
        int num = 0;
        var info = ListStoreItem.Find(item =>item.ProductId == productId);
        if (info != null)
        {
            num = info.CoinsNumber;
        }

        return num;
    }

    private void doUpdateCoin(Omen.Notification data)
    {
        this.TotalCoins.text = UtilityHelper.getTextString(GlobalData.SharedInstance()._totalScore);
    }
}
