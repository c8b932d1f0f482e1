/*
 * Fills a UISlider from the GameManager score, scaled so that a full bar equals the three-star
 * threshold. Awake places each star marker at its threshold's fraction of maxPosition. For
 * example, awards of 1000, 2000 and 4000 with maxPosition 200 put the markers at x 50, 100 and
 * 200.
 */
using UnityEngine;
using Fogbit.Aws;
using MiniJSON;


public class ScoreProgressBar : MonoBehaviour {
	
	public GameManager gm;
	public GameObject oneStar;
	public GameObject twoStar;
	public GameObject threeStar;
	public float maxPosition;
	int onestarscore; 
	int twostarscore;
	int threestarscore; 
	
	UISlider scoreProgBar;
	

	void Awake () {
		onestarscore = gm.onestarAward;
		twostarscore = gm.twostarAward;
		threestarscore = gm.threestarAward;
		scoreProgBar =  gameObject.GetComponent<UISlider>();
		
		float onestarPos = (float)onestarscore / threestarscore;
		float twostarPos = (float)twostarscore / threestarscore;
		
		// place the stars
		oneStar.transform.localPosition = new Vector3(maxPosition * onestarPos, -0.3f, 0);
		twoStar.transform.localPosition = new Vector3(maxPosition * twostarPos, -0.3f, 0);
		threeStar.transform.localPosition = new Vector3(maxPosition, -0.3f, 0);
		


	}
	
	public void UpdateBar(){
		// A zero score leaves the bar where it was.
		if (gm.score > 0) {
		scoreProgBar.value = (float)gm.score / threestarscore;
	}
	}
	
	
}
