/*
 * Lazily created single shared object that holds gameplay values such as control number, current
 * level, selected bicycle and session status.
 */
using UnityEngine;

public class Global
{
	private Global()
	{
		
	}

	private static Global instance;

	public int controlNumber=1;
	public string GameStatus;
	public int SessionStatus;
	public int CurrentLevel = 1;
	public int selectedBicycle;
	public bool isStopCheckingDistance;
	public static Global Instance
	{
		get
		{
			if(instance == null)
			{
				instance = new Global ();
			}
			return instance;
		}
	}

}
