/*
 * Holds a reference to the battle view, nothing more.
 */
using UnityEngine;

public class BattleControoler : MonoBehaviour {

	public BattleView battleView;
}
