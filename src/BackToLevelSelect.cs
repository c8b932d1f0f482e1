using UnityEngine;

public class BackToLevelSelect : MonoBehaviour {

	public GameObject levelDetailsPanel;

	public void closeLevelDetailsPanel(){
		levelDetailsPanel.SetActive(false);
	}
}
