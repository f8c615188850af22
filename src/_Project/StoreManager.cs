/*
 * Buys a diamond pack by the product id found at its index. A paid result adds value diamonds and
 * sets analyticsUserType; any other result shows an active copy of the purchase-failed popup.
 */
using UnityEngine;

public class StoreManager : PersistentLocalSingleton<StoreManager> {

	public GameObject purchaseFailedPopup;

	public void buyDiamondPack(int index, int value) {
		UM_InAppPurchaseManager.Instance.Purchase(CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.storeSettings.diamondsPacksName(index), delegate(bool paid) {
			if(paid) {
				DataManager.Instance.persistentObject.diamonds += value;
				DataManager.Instance.persistentObject.analyticsUserType = true;
			} else {
				Instantiate(purchaseFailedPopup).SetActive(true);
			}
		});
	}
}
