using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Starts play and picks the game mode from the target that the scene holds; keeps the thrown
/// weapons that stuck.
/// </summary>
public class GameManager : MonoBehaviour
{
	public enum CURRENT_GAME_STATE { NONE, PLAYING }
	public enum CURRENT_GAME_MODE { NONE, DUMMY, DUMMY_DOLL }

	public static CURRENT_GAME_STATE gameState;
	public CURRENT_GAME_MODE gameMode;
	public List<GameObject> weaponsSpawned = new List<GameObject>();

	void Start () {
		if (FindObjectOfType<DummyDoll>()) {
			gameMode = CURRENT_GAME_MODE.DUMMY_DOLL;
		} else if (FindObjectOfType<Dummy>()) {
			gameMode = CURRENT_GAME_MODE.DUMMY;
		}
		gameState = CURRENT_GAME_STATE.PLAYING;
	}

	public void registerWeaponSpawned(GameObject weapon){
		weaponsSpawned.Add(weapon);
	}
}
