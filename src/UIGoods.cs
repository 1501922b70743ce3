/*
 * One store entry: Setup fills its coin count and price labels, and OnClickBuy broadcasts
 * DoBuyCoins with its id, which UIStore handles.
 */
using System.Collections;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using Omen;
using MaxGameAnalyticsPlugin;

public class UIGoods : MonoBehaviour
{
    public int GoodsId;
    public TextMeshProUGUI GoodsCoinsNumber;
    public TextMeshProUGUI GoodsPrice;

    void Start()
    {
    }

    public void Setup(int id, int coin, float price)
    {
        GoodsId = id;
        GoodsCoinsNumber.text = coin.ToString();
        // Two decimals in the current culture's format, e.g. 1 becomes 1.00.
        GoodsPrice.text = price.ToString("f2");
    }
    
    public void OnClickBuy()
    {
        Hashtable htb = new Hashtable();
        htb.Add("id", GoodsId);
        NotificationDelegateCenter.DefaultCenter.dispatchEvent("DoBuyCoins", htb);
    }
}
