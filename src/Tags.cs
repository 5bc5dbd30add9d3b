using UnityEngine;

/// <summary>
/// The names must match the tags set in the editor, and Player is also looked up as an object name.
/// </summary>
public class Tags{
	
	public const string Floor = "Floor";
	public const string Platform = "Platform";
	public const string Player = "Player";
	public const string Monster = "Monster";
	public const string Coin = "Coin";
	//Limite invisível que inverte o movimento dos monstros  
	public const string Limit = "Limit";		
	
}
