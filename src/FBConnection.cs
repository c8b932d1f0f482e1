/*
 * Empty MonoBehaviour; its Start and Update hooks do nothing.
 */
using UnityEngine;

public class FBConnection : MonoBehaviour {
	
	void Start () {
	}
	
	void Update () {
	}
}
