/*
 * On start, hides the more-games object for the fog, myPlayYard and y8 cobrands and shows the
 * optional second object instead; for other cobrands only the second object is hidden. clickExit
 * deactivates the panel.
 */
using UnityEngine;

public class TutorialPanel : MonoBehaviour {
	
	public GameObject moreGamesObject;
	public GameObject moreGamesObject2;

	public TutorialPanel()
	{}
	
	// Use this for initialization
	void Start ()
	{
		if(CustomUnitySingletonPersistent<WebManager>.Instance.cobrand == WebManager.Cobrands.fog ||
		   CustomUnitySingletonPersistent<WebManager>.Instance.cobrand == WebManager.Cobrands.myPlayYard ||
		   CustomUnitySingletonPersistent<WebManager>.Instance.cobrand == WebManager.Cobrands.y8){
			moreGamesObject.SetActive(false);
			if(moreGamesObject2 != null){
				moreGamesObject2.SetActive(true);
			}
		}else if(moreGamesObject2 != null){
			moreGamesObject2.SetActive(false);
		}
	}

	public void clickExit()
	{
		gameObject.SetActive(false);
	}
}
