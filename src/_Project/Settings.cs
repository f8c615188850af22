/*
 * Settings panel that, on each enable, copies the stored music, sound, steering type, steering
 * position and sensitivity into its controls and attaches listeners that write changes back.
 * Steering type and position are groups of toggles whose array index is the stored value; a change
 * also calls GameController.mUpdate when a GameController exists. The language button shows the
 * current language's flag and name only when localization data is loaded and contains that
 * language.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings : MonoBehaviour {

	public Toggle musicToggle;
	public Toggle soundToggle;

	public Toggle[] controlToggles;
	public Toggle[] positionToggles;
	
	public Slider sensitivityControl;
	
	public SimpleContainerButton languageButton;
	
	void OnEnable()
	{
		musicToggle.isOn = CustomUnitySingletonPersistent<SoundManager>.Instance.musicEnabled;
		musicToggle.onValueChanged.AddListener (updateMusic);
		
		soundToggle.isOn = CustomUnitySingletonPersistent<SoundManager>.Instance.soundEnabled;
		soundToggle.onValueChanged.AddListener (updateSound);
		
		for(int i = 0; i < controlToggles.Length; i++){
			controlToggles[i].isOn = i == DataManager.Instance.persistentObject.steerType;
			// Copies the loop variable so each lambda captures its own index rather than the
			// shared i.
			int index = i;
			controlToggles[i].onValueChanged.AddListener ((a)=>{
				updateControlToggles(index);
			});
		}
		
		for(int i = 0; i < positionToggles.Length; i++){
			positionToggles[i].isOn = i == DataManager.Instance.persistentObject.steerPosition;
			int index = i;
			positionToggles[i].onValueChanged.AddListener ((a)=>{
				updatePositionToggles(index);
			});
		}
		
		// The slider is optional; without it the stored sensitivity stays unchanged.
		if(sensitivityControl != null){
			sensitivityControl.value = DataManager.Instance.persistentObject.steerSensitivity;
			sensitivityControl.onValueChanged.AddListener(updateSensitivity);
		}

		// Both checks are needed before indexing, since the language key is read from the
		// localization dictionary.
		if(CustomUnitySingletonPersistent<LocalDataManager>.Instance.isDataLoaded && CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.localizationStrings.ContainsKey(DataManager.Instance.persistentObject.currentLanguage)){
			languageButton.icon.sprite = CustomUnitySingleton<UserInterface>.Instance.flagSprites[DataManager.Instance.persistentObject.currentLanguage];
			languageButton.title.text = CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.localizationStrings[DataManager.Instance.persistentObject.currentLanguage]["LanguageName"];
		}
	}
	public void updateMusic(bool newValue){
		// Reads the toggle's isOn rather than newValue; when the toggle raises the event both hold
		// the same value.
		CustomUnitySingletonPersistent<SoundManager>.Instance.musicEnabled = musicToggle.isOn;
	}
	
	public void updateSound(bool newValue){
		CustomUnitySingletonPersistent<SoundManager>.Instance.soundEnabled = soundToggle.isOn;
	}
	
	
	public void resetProgress(){
		DataManager.Instance.resetProgress();
	}
	
	public void resetTransactions(){
	}
	
	public void updateControlToggles(int index){
		// Calls from a toggle turning off are ignored, so only a toggle turning on changes the
		// stored steer type.
		if(controlToggles[index].isOn){
			DataManager.Instance.persistentObject.steerType = index;
			if(CustomUnitySingleton<GameController>.hasInstance){
				CustomUnitySingleton<GameController>.Instance.mUpdate();
			}
		}
	}
	public void updatePositionToggles(int index){
		// Same rule as the control toggles: only a toggle turning on stores its index as
		// steerPosition.
		if(positionToggles[index].isOn){
			DataManager.Instance.persistentObject.steerPosition = index;
			if(CustomUnitySingleton<GameController>.hasInstance){
				CustomUnitySingleton<GameController>.Instance.mUpdate();
			}
		}
	}
	public void updateSensitivity(float value){
		DataManager.Instance.persistentObject.steerSensitivity = value;
	}
}
