using UnityEngine;

public class NextCar : MonoBehaviour
{
	public GameObject[] cars;

	private  int i;
	
	void OnGUI(){
		if(GUI.Button(new Rect(Screen.width / 2 -100,Screen.height-70,200,50),"ChangeCar")) {
			SelectNext();
		}
		if(GUI.Button(new Rect(100 ,70,200,50),"Go to City")) {
			clickStart();
		}
	}

	// Use this for initialization
	void Start () {
		// Hides every car, then shows cars[0]. The array needs at least one car or the indexing
		// fails.
		i = 0;
		while(i <= cars.Length-1){
			cars[i].gameObject.SetActive(false);
			i++;
		}
		cars[0].gameObject.SetActive(true);
		i = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Steps forward through the cars and wraps from the last one back to index 0.
	/// </summary>
	void SelectNext() {
		cars[i].gameObject.SetActive(false);
		//When 'i' reaches the last element start returning 'i' to its first value
		if (i == cars.Length -1)
		{	
			i = 0;
		}
		else
		{	
			i++;
		}
		cars[i].gameObject.SetActive(true);
	}

	public void clickStart(){
		CustomUnitySingletonPersistent<TransitionManager>.Instance.navigateToScene("MafiaCity");
	}
}
