/*
 * Holds objNum and BunasNum for one map object; BunasNum starts at -1.
 */
using UnityEngine;

public class MapObject : MonoBehaviour
{
	public int				objNum;
	public int				BunasNum			= -1;
}
