using UnityEngine;

public class HashIDs : MonoBehaviour {

	public int dyingstate;
	public int deadbool;

	public int walkstate;
	public int walkbool;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Awake runs before any Start, so other scripts can read these hashes there.
	/// </summary>
	void Awake() {
		walkstate = Animator.StringToHash ("Base Layer.walk");
		walkbool = Animator.StringToHash ("walk");
		dyingstate = Animator.StringToHash ("Base Layer.death");
		deadbool = Animator.StringToHash ("dead");
	}
}
