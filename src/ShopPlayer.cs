using UnityEngine;

/// <summary>
/// Has no behaviour of its own yet; it may serve as a marker component.
/// </summary>
public class ShopPlayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}
}
