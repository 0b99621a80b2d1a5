using UnityEngine;

/// <summary>
/// On every animal. The player's shot (OnMouseDown) kills it the first time only: its Animator
/// plays the death and GameManager counts the kill toward the level's target.
/// </summary>
public class Animal : MonoBehaviour {

	private GameManager gameManager;
	private HashIDs hash;
	private Animator anim;

	void Start () 
	{
		GameObject manager = GameObject.Find("GameManager");
		gameManager = manager.GetComponent<GameManager>();
		hash = manager.GetComponent<HashIDs>();
		anim = GetComponent<Animator>();
	}

	void OnMouseDown()
	{
		if(anim.GetBool(hash.deadbool))
		{
			return;
		}
		anim.SetBool(hash.deadbool, true);
		gameManager.cur_target++;
	}
}
