/*
 * Buys the pack whose index matches this button's collider in the store's buttons array.
 */
using UnityEngine;

public class Button_BuyIAP : MonoBehaviour {
	void OnClick () {
		IAP_Manager.instance.Buy(System.Array.IndexOf(IAP_Manager.instance.buttons, GetComponent<Collider>()));
	}
}
