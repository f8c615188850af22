/*
 * Store item button whose setButton fills the currency and price labels, sets the icon index and
 * shows either the bottom text or the video text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemButtonStore : BaseUIButtonScript {
	public Text currencyLabel;
	public Text localPriceLabel;
	public ImageArray icon;
	
	public GameObject bottomText;
	public GameObject videoText;
	
	
	public void setButton(string currency, string localPrice, int iconIndex, bool hasVideo)
	{
		// A null or empty string leaves the label's current text as it is.
		if(!string.IsNullOrEmpty(currency)) currencyLabel.text = currency;
		if(!string.IsNullOrEmpty(localPrice)) localPriceLabel.text = localPrice;
		icon.index = iconIndex;
		
		// After this call exactly one of bottomText and videoText is active.
		bottomText.SetActive(!hasVideo);
		videoText.SetActive(hasVideo);
	}
}
