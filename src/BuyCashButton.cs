/*
 * Store button that asks SDKManager to bill its key; when BuySucceeded is called back, it adds
 * AddCoin to the user's money.
 */
using UnityEngine.UI;
using UnityEngine;

    public class BuyCashButton : SDKComponent
    {
        public string key;
        public int AddCoin;
        public bool removeAd;
        public Text addText;
        public float price;
        public Text priceText;
        public Image icon;
        public Image hotImage;
        void Start()
        {
        }
        public void ClickBuy()
        {
            SDKManager.Instance().BillItem(this, key);
        }
        public override void BuySucceeded()
        {
            Main.Sington().GetUserData().money += AddCoin;
            Debug.Log("BuyOK");
            if (removeAd)
            {
            }
        }
        /// <summary>
        /// ContextMenu lets FillInfo be run from this component's menu in the Unity Editor.
        /// </summary>
        [ContextMenu("FillInfo")]
        public void FillInfo()
        {
            addText.text = AddCoin.ToString();
            // Format "f2" gives two decimals, so a price of 0.5 shows as $0.50.
            priceText.text = "$"+ price.ToString("f2");
        }
    }
