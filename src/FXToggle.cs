using UnityEngine;

public enum soundButtonType { FX_ON, FX_OFF, MUSIC_ON }

/// <summary>
/// The pause menu's sound buttons: each shows the switch it offers, so FX_OFF shows while sound
/// is on.
/// </summary>
public class FXToggle : MonoBehaviour {

	public GameObject fxOnButton;
	public GameObject fxOffButton;
	public GameObject musicOnButton;
	public GameObject musicOffButton;

	public void slaveClickLoad(soundButtonType buttonType){
		if (buttonType == soundButtonType.MUSIC_ON) {
			musicOnButton.SetActive(true);
			musicOffButton.SetActive(false);
		} else {
			fxOnButton.SetActive(buttonType == soundButtonType.FX_ON);
			fxOffButton.SetActive(buttonType == soundButtonType.FX_OFF);
		}
	}
}
