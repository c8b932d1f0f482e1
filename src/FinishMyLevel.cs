/*
 * Toggles the createdByMatch flag on all six piece components of pieceManager. A click sets every
 * flag to true and then asks GameManager to check the whole board. DisableMatching clears all six
 * flags again. Each GetComponent call expects that component to exist on pieceManager.
 */
using UnityEngine;

public class FinishMyLevel : MonoBehaviour {
	
	public GameManager gm;
	public GameObject pieceManager;
	
	public void DisableMatching(){
		pieceManager.GetComponent<NormalPiece>().createdByMatch = false;
		pieceManager.GetComponent<HorizontalPiece>().createdByMatch = false;
		pieceManager.GetComponent<VerticalPiece>().createdByMatch = false;
		pieceManager.GetComponent<BombPiece>().createdByMatch = false;
		pieceManager.GetComponent<SpecialFive>().createdByMatch = false;
		pieceManager.GetComponent<SpecialSix>().createdByMatch = false;
	}
	
	private void OnClick (){
		pieceManager.GetComponent<NormalPiece>().createdByMatch = true;
		pieceManager.GetComponent<HorizontalPiece>().createdByMatch = true;
		pieceManager.GetComponent<VerticalPiece>().createdByMatch = true;
		pieceManager.GetComponent<BombPiece>().createdByMatch = true;
		pieceManager.GetComponent<SpecialFive>().createdByMatch = true;
		pieceManager.GetComponent<SpecialSix>().createdByMatch = true;
		gm.CheckTheWholeBboard();
	}
}
