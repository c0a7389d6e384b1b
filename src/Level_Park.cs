/*
 * Swaps which of two park canvases is drawn, enabling one and disabling the other so only one
 * shows at a time.
 */
using UnityEngine;

public class Level_Park : MonoBehaviour {
	public Canvas park_1;
	public Canvas park_2;
	//Functions
	//==================================
	public void Next_Park(){
		this.park_1.enabled = false;
		this.park_2.enabled = true;
	}
	public void Back_Park(){
		this.park_2.enabled = false;
		this.park_1.enabled = true;
	}
}
