using UnityEngine;

public class PurchaseFailed : MonoBehaviour {

	public PurchaseFailed()
	{}
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Destroys the whole panel object at once, not only this component.
	/// </summary>
	public void clickCancel()
	{
		DestroyImmediate(this.gameObject);
	}
}
