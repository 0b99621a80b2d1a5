// Stand-in for the bought loading-screen asset bl_SceneLoader: the loading object that its caller
// activated stays up for three seconds, then the scene loads.
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class bl_SceneLoader : MonoBehaviour
{
	public void LoadLevel(string scene)
	{
		StartCoroutine(Show(scene));
	}

	IEnumerator Show(string scene)
	{
		yield return new WaitForSeconds(3f);
		SceneManager.LoadScene(scene);
	}
}
