using UnityEngine;
using System.Collections.Generic;
using Soomla.Store;

/// <summary>
/// Soomla store definition; item ids tie the currency, the three packs, the bonus good and its
/// category together.
/// </summary>
public class SoomlaAssets : IStoreAssets {
    /// <summary>
    /// Soomla compares this number with the stored one, so raise it when the items below change.
    /// </summary>
    public int GetVersion() {
        return 0;
    }
    
    /**  通貨
    或る通貨の説明です。
    「ジェムという名称の通貨のアイテムIDを『GEM』とする」際の、
     * 「通貨アイテム」が、VirtualCurrencyです。
    任意の名称、ID、説明(長さ無制限、改行可能)を設定
   */
    public const string CURRENCY_COINS_ITEM_ID = "currency_coins";
   
    /// <summary>
    /// Packs, the bonus price and the balance display all refer to this item id.
    /// </summary>
    public static VirtualCurrency CURRENCY_COINS = new VirtualCurrency(
        "Coins",
        "",
        CURRENCY_COINS_ITEM_ID
    );
    
    /** 購入
     任意の名称、ID、説明、数量、アイテムタイプ　
    */
    public const string BUY_OF_COIN_120_ITEM_ID = "buy_of_coin_120"; 
    /// <summary>
    /// Must match the product id registered in the app store.
    /// </summary>
    public const string BUY_OF_COIN_120_PRODUCT_ID = "jp.cq.app.kigurumi.pid01";
  
    /// <summary>
    /// Grants 1 coin for market price 120; one coin buys one bonus, so 480 gives 5 bonus stages and
    /// 2400 gives 30.
    /// </summary>
    public static VirtualCurrencyPack BUY_OF_COIN_120 = new VirtualCurrencyPack(
        "ボーナスステージ発生×1",
        "ボーナスステージが１回発生します",
        BUY_OF_COIN_120_ITEM_ID,    // item id
        1,                          // number of currencies in the pack
        CURRENCY_COINS_ITEM_ID,     // the currency associated with this pack
        new PurchaseWithMarket(BUY_OF_COIN_120_PRODUCT_ID, 120)
    );


    public const string BUY_OF_COIN_480_ITEM_ID = "buy_of_coin_480"; 
    public const string BUY_OF_COIN_480_PRODUCT_ID = "jp.cq.app.kigurumi.pid02";
  
     
    public static VirtualCurrencyPack BUY_OF_COIN_480 = new VirtualCurrencyPack(
        "ボーナスステージ発生×5",
        "ボーナスステージが5回発生します",
        BUY_OF_COIN_480_ITEM_ID,    // item id
        5,                          // number of currencies in the pack
        CURRENCY_COINS_ITEM_ID,     // the currency associated with this pack
        new PurchaseWithMarket(BUY_OF_COIN_480_PRODUCT_ID, 480)
    );

    public const string BUY_OF_COIN_2400_ITEM_ID = "buy_of_coin_2400"; 
    public const string BUY_OF_COIN_2400_PRODUCT_ID = "jp.cq.app.kigurumi.pid03";

     
    public static VirtualCurrencyPack BUY_OF_COIN_2400 = new VirtualCurrencyPack(
        "ボーナスステージ発生×30",
        "ボーナスステージが30回発生します",
        BUY_OF_COIN_2400_ITEM_ID,    // item id
        30,                          // number of currencies in the pack
        CURRENCY_COINS_ITEM_ID,     // the currency associated with this pack
        new PurchaseWithMarket(BUY_OF_COIN_2400_PRODUCT_ID, 2400)
    );
        
    
   
     
    
    /** アイテム
     任意の名称、ID、説明、価格、売却可否　
    */
    public const string BONUS_ITEM_ID = "bonus"; 

    /// <summary>
    /// Costs 1 coin, so each pack's currency amount equals the number of bonus stages it grants.
    /// </summary>
    public static VirtualGood BONUS = new EquippableVG (
        EquippableVG.EquippingModel.LOCAL,
        "ボーナス発生",
        "ボーナスを開始します",
        BONUS_ITEM_ID, // item id
        new PurchaseWithVirtualItem(
            CURRENCY_COINS_ITEM_ID,   // belongs to the "Coins" currency
            1)             // costs 1 of the above currency
    );
    
    /** カテゴリ
     (任意の)所属アイテムIDをデリゲート 
     * @param categoryname レイアウトで表示する際に、タイトルとして表示される名称。
                           コードでは、getDisplayedCategoryName() で取得できる。
       @param itemIds 所属アイテムIDのリスト
    */
    public static VirtualCategory GENERAL_CATEGORY = new VirtualCategory(
        "General", new List<string>(new string[] { BONUS_ITEM_ID })
    ); 
    
 

    /// <summary>
    /// The bonus screen reads Currencies[0], so coins must stay first in this array.
    /// </summary>
    public Soomla.Store.VirtualCurrency[] GetCurrencies(){
        VirtualCurrency[] currencyArray = { CURRENCY_COINS };
        return currencyArray;
    }

    public VirtualCurrencyPack[] GetCurrencyPacks()
    {
        VirtualCurrencyPack[] packArray = { BUY_OF_COIN_120,BUY_OF_COIN_480,BUY_OF_COIN_2400 };
        return packArray;
    }
    public VirtualGood[] GetGoods()
    {
        VirtualGood[] goodArray = { BONUS };
        return goodArray;
    }
    
    public VirtualCategory[] GetCategories()
    {
        VirtualCategory[] categoryArray = { GENERAL_CATEGORY };
        return categoryArray;
    }
}
