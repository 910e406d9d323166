using UnityEngine;

public class Button_BuyIAP : MonoBehaviour {
	/// <summary>
	/// NGUI calls this when the button's collider is clicked.
	/// </summary>
	void OnClick () {
	}
}
