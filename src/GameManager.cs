using UnityEngine;

/// <summary>
/// The game's state shared by every scene. It is a plain class held in one static instance, so it
/// outlives every level load.
/// </summary>
public class GameManager
{
	public static GameManager Instance = new GameManager();

	public int slct_itm, slct_cone, cone_int, s_count, slct_btl;
	public bool timer, sp_bol1, sp_bol2, frt_bol, btl_bol;
	public Vector3 old_position;
}
