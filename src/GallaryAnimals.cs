/*
 * On start, gives each of five animal GUITextures either its selected or its unselected texture,
 * based on the stored "cur" animal number.
 */
using UnityEngine;

public class GallaryAnimals : MonoBehaviour {

	public GUITexture [] animals;
	public Texture2D []animalstexture;
	// Use this for initialization
	void  Start () 
	{
		// "first" reads 0 only until it has been set, so a first run starts on animal 1.
		if(PlayerPrefs.GetInt("first")==0)
		{
			PlayerPrefs.SetInt("cur",1);
			PlayerPrefs.SetInt("first",1);
		}

		int animalcur=PlayerPrefs.GetInt("cur",1);
		// Animal n takes texture 2n-2 when it is current and 2n-1 otherwise; for example, cur 3
		// puts texture 4 on animals[2].
		if(animalcur==1)
		{
			animals[0].texture=animalstexture[0];
		}
		else
		{
			animals[0].texture=animalstexture[1];
		}
		if(animalcur==2)
		{
			animals[1].texture=animalstexture[2];
		}
		else
		{
			animals[1].texture=animalstexture[3];
		}
		if(animalcur==3)
		{
			animals[2].texture=animalstexture[4];
		}
		else
		{
			animals[2].texture=animalstexture[5];
		}
		if(animalcur==4)
		{
			animals[3].texture=animalstexture[6];
		}
		else
		{
			animals[3].texture=animalstexture[7];
		}
		if(animalcur==5)
		{
			animals[4].texture=animalstexture[8];
		}
		else
		{
			animals[4].texture=animalstexture[9];
		}
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
