/*
 * Holds one process-wide pause flag, read and written through the static pausa property.
 */
using UnityEngine;

public class GameLogic {
	static public bool _pausa=false;
	static public bool pausa{
		get {return _pausa;}
		set { _pausa=value;}
	}
	public GameLogic(){}

}
