// Stand-in for UFE's CharacterInfo: a fighter's name, portraits and life points.
using UnityEngine;

public class CharacterInfo : ScriptableObject
{
	public string characterName;
	public Texture2D profilePictureBig;
	public Texture2D profilePictureSmall;
	public int lifePoints = 1000;
}
