/*
 * Holds references to three buttons; it has no behaviour of its own.
 */
using UnityEngine;

public class ShopPanelHideButtons : MonoBehaviour {
	
	public GameObject button1; 
	public GameObject button2; 
	public GameObject button3; 
}
