using UnityEngine;

/// <summary>
/// Start and Update are empty, so this component has no effect.
/// </summary>
public class RefreshPosition : MonoBehaviour {
	/// <summary>
	/// Public field, so assign it in the Inspector.
	/// </summary>
	public GameManager GM;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
