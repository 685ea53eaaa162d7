/*
 * Holds three compile-time boolean switches, each set to true.
 */
using UnityEngine;

public class DB
{
	public const bool SHOW_GAME_TUTORIAL = true;
	public const bool SHOW_STORE_TUTORIAL = true;
	public const bool TWEEN_PLAY_ENABLED = true;

}
