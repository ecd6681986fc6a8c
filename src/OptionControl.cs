/*
 * Holds the global sound and vibration switches. Awake reads the saved options, with both on when
 * nothing is saved. Start pushes them onto the two toggle buttons, and Update then reads the
 * buttons back every frame, so from then on the buttons are the live source. The button handlers
 * also save the switches.
 */
using UnityEngine;

public class OptionControl : MonoBehaviour {
	public UIStateToggleBtn soundObj;
	public UIStateToggleBtn vibObj;
	
	public static bool SoundOn {
		get;
		set;
	}
	
	public static bool VibOn {
		get;
		set;
	}
	
	// Use this for initialization
	void Awake()
	{
		OptionsData data = DataModeler.LoadOptions();
		// When nothing is saved, both switches default to on, and the early return skips the log.
		if (data == null) {
			SoundOn = true;
			VibOn = true;
			return;
		} else {	
			// Any stored value other than "1" counts as off.
			SoundOn = (data.sound == "1") ? true : false;
			VibOn = (data.vibration == "1") ? true : false;
		}
		Debug.Log("[MenuControl:Start] SoundOn="+SoundOn +",VibOn="+VibOn);
	}
	void Start ()
	{
		OnChangeOptions();
	}
	
	// Update is called once per frame
	void Update () {
		OnCheckOptions();
	}
	
	private void OnChangeOptions()
	{
		if (SoundOn == true) {
			soundObj.SetToggleState("on");
		} else {
			soundObj.SetToggleState("off");
		}
		
		if (VibOn == true) {
			vibObj.SetToggleState("on");
		} else {
			vibObj.SetToggleState("off");
		}
	}
	
	// 설정에 변화가 생기면 Options 클래스의 전역변수를 바꿔준다.
	private void OnCheckOptions() {
		string sound = soundObj.StateName;
		// Any state name other than "off" counts as on.
		if (sound == "off") {
			SoundOn = false;
		} else {
			SoundOn = true;
		}

		string vib = vibObj.StateName;
		if (vib == "off") {
			VibOn = false;
		} else {
			VibOn = true;
		}
	}
	
	private void SaveOptions()
	{
		OptionsData data = new OptionsData();
		// Options are always saved under idx "1", whichever switch changed.
		data.idx = "1";
		data.sound = (SoundOn == true) ? "1" : "0";
		data.vibration = (VibOn == true) ? "1" : "0";
		DataModeler.SaveOptions(data);
	} 
	
	private void SoundBtn()
	{
		string sound = soundObj.StateName;
		if (sound == "off")
		{
			Debug.Log("Sound OFF");
			SoundOn = false;

		} else {
			Debug.Log("Sound ON");
			SoundOn = true;
		}		
		
		SaveOptions();
	}
	
	private void VibrationBtn()
	{
		string vib = vibObj.StateName;
		if (vib == "off") {
			Debug.Log("Vibrator OFF");
			VibOn = false;
		} else {
			Debug.Log("Vibrator ON");
			VibOn = true;
		}	
		
		SaveOptions();
	}
}
