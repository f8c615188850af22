/*
 * Store screen that builds a table of diamond buttons once local data is supplied: slot 0 is a
 * free rewarded-video reward and slots 1..n map to the configured diamond packs, priced from the
 * in-app store when a localized price exists and from the configured default otherwise. Free
 * videos come in batches: the third video request starts a 600-second cooldown, during which
 * Update shows a countdown on slot 0. Time is kept as whole seconds since the Unix epoch.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class StorePanel : MonoBehaviour {

	/// <summary>
	/// Number of video requests allowed before the cooldown starts.
	/// </summary>
	private const int BATCH_SIZE = 3;
	/// <summary>
	/// Cooldown length in seconds, that is ten minutes.
	/// </summary>
	private const int DELAY_TIME = 600;
	
	void Start () {
		// Passes initialize as the callback of getLocalData, since the table size and prices
		// depend on that data.
		CustomUnitySingletonPersistent<LocalDataManager>.Instance.getLocalData(initialize);
	}

	public UIDynamicTable buttonsDiamondsTable;
	private int videoAdIndex;
	/// <summary>
	/// Epoch second until which the free video is blocked; it starts at 0, so there is no cooldown
	/// until a batch finishes.
	/// </summary>
	private int startAdsTime;
	
	public GameObject removeAdsLabel;
	
	private DateTime epochStart = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);

	void initialize(){
		// One extra row for the video slot: 4 configured packs give 5 buttons.
		buttonsDiamondsTable.number = CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.storeSettings.diamondPacks.Length + 1;
		buttonsDiamondsTable.refresh();
		for(int i = 0; i < buttonsDiamondsTable.elementsList.Count; i++){
			UM_InAppProduct currentProduct = null;
			if(i == 0){
				buttonsDiamondsTable.elementsList[0].GetComponent<ItemButtonStore>().setButton(CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.storeSettings.videoAdsRewardDiamonds + "x", "FREE" , 0, true);
			}else{
				currentProduct = UM_InAppPurchaseManager.Instance.GetProductById(CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.storeSettings.diamondsPacksName(i-1));
				if(currentProduct != null) print("Item "+CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.storeSettings.diamondsPacksName(i-1)+" price: "+ currentProduct.LocalizedPrice + " / " + currentProduct.ActualPrice+ " / "+ currentProduct.CurrencyCode);
				// Falls back to the default price plus " $" when the product is missing or has no
				// localized price, e.g. a default of 0.99 shows "0.99 $".
				string priceText = (currentProduct != null && !string.IsNullOrEmpty(currentProduct.LocalizedPrice))? currentProduct.LocalizedPrice: CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.storeSettings.diamondPacks[i-1].defaultPrice + " $";
				buttonsDiamondsTable.elementsList[i].GetComponent<ItemButtonStore>().setButton(CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.storeSettings.diamondPacks[i-1].value + "x",  priceText, i, false);
			}
			
			// Copy of i so each click lambda keeps its own index.
			int index = i;
			buttonsDiamondsTable.elementsList[i].GetComponent<Button>().onClick.AddListener(() => {
				clickDiamondButton(index);
			});
		}
	}
	
	void Update()
	{
		// Reads elementsList[0] every frame, so it relies on initialize having built the table.
		bool videoReady = PersistentLocalSingleton<GlobalAdManager>.Instance.hasVideo("rewardedVideo") && startAdsTime < getTime;
		buttonsDiamondsTable.elementsList[0].GetComponent<ItemButtonStore>().videoText.SetActive( videoReady );
		buttonsDiamondsTable.elementsList[0].GetComponent<ItemButtonStore>().icon.index = videoReady ? 1 : 0;
		buttonsDiamondsTable.elementsList[0].GetComponent<ItemButtonStore>().bottomText.SetActive( startAdsTime >= getTime);
		if(startAdsTime >= getTime){
			// Remaining cooldown as mm:ss: 125 seconds left shows "02:05".
			TimeSpan t = TimeSpan.FromSeconds( (startAdsTime - getTime));
			buttonsDiamondsTable.elementsList[0].GetComponent<ItemButtonStore>().localPriceLabel.text = "WAIT FOR: " + string.Format("{0:D2}:{1:D2}",t.Minutes,t.Seconds );
		}
		// Once analyticsUserType is set the remove-ads label is hidden; nothing here shows it
		// again.
		if(DataManager.Instance.persistentObject.analyticsUserType){
			removeAdsLabel.SetActive(false);
		}
	}
	
	public void clickDiamondButton(int index)
	{
		if(index == 0){
			if(PersistentLocalSingleton<GlobalAdManager>.Instance.hasVideo("rewardedVideo") && startAdsTime < getTime){
				PersistentLocalSingleton<GlobalAdManager>.Instance.showVideoAds(()=>{
					print("Receive reward!");
					DataManager.Instance.persistentObject.diamonds += CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.storeSettings.videoAdsRewardDiamonds;
				}, "rewardedVideo");
				// The count rises when the video is requested, whatever its callback later does;
				// the third request sets the cooldown to now plus 600 and resets the count to 0.
				if(++videoAdIndex >= BATCH_SIZE){
					startAdsTime = getTime + DELAY_TIME;
					videoAdIndex = 0;
				}
			}
		}else{
			// The button index is one past the pack index because slot 0 is the video.
			PersistentLocalSingleton<StoreManager>.Instance.buyDiamondPack(index-1, CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.storeSettings.diamondPacks[index - 1].value);
		}
	}
	
	private int getTime{
		get{
			// Whole seconds since the Unix epoch in UTC, truncated to int.
			return (int)((DateTime.UtcNow - epochStart).TotalSeconds);
		}
	}
	
	public void resetTransactions(){
		UM_InAppPurchaseManager.Instance.RestorePurchases();
	}
}
