/*
 * Build-wide enumerations for gun types, enemy types and game modes.
 */
using UnityEngine;

public enum GUN_TYPE {

	M4A1 = 0,
	SNIPER ,
	AK47 ,
	SNIPERHIDDEN ,
	HKGUN,
	M9GUN
};

public enum ENEMY_TYPE {

	ENEMY_SOLDIER = 0
};

public enum GameMode
{
	FreeMode = 0,
	CareerMode = 1
}
