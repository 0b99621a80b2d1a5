using UnityEngine;

public class drawGizmos : MonoBehaviour {

	// Use this for initialization
	void Start () {}
	// Update is called once per frame
	void Update () {}

	/// <summary>
	/// Draws a yellow sphere of radius 0.25 at this object's position in the Scene view.
	/// </summary>
	void OnDrawGizmos()
	{
		Gizmos.color = Color.yellow;
		Gizmos.DrawSphere(transform.position, 0.25f);
		
	}
}
