/*
 * Turns a boss's row of single-letter move codes into a BossAI array, loading the BOSS_MOVES table
 * once on first use. Bosses are numbered from 1, so boss 1 reads row 0.
 */
using UnityEngine;
using MIVEFEN.GoogleDriveAccess;
using MIVEFEN.GoogleDriveAccess.Internal;

public class BossMovesData : MonoBehaviour {
	private static bool Init = false;

	private static TSVData data = null;
	
	// Use this for initialization
	public static void Initialize() {
		if (!Init) {
			data = MonoSingleton<TSVManager>.Instance.LoadTSV("BOSS_MOVES");
			Init = true;
		}
	}
	public static BossAI[] GetBossMoves(int boss){
		if(!Init)
			Initialize();
		
		var rowAt = data[boss-1];
		// The array length comes from GetBossMovesAmount, so only the contiguous columns "1" to
		// "n" are read.
		BossAI[] moves = new BossAI[GetBossMovesAmount(boss)];
		for(var i =0; i<moves.Length;i++){
			// Columns are named by 1-based position. A code other than the six letters leaves that
			// element at BossAI's default value.
			switch (rowAt[(i+1).ToString()])
			{
			case "R":
			{
				moves[i] = BossAI.MoveRight; break;
			}
			case "L":
			{
				moves[i] = BossAI.MoveLeft; break;
			}
			case "F":
			{
				moves[i] = BossAI.MoveToPlayer; break;
			}
			case "B":
			{
				moves[i] = BossAI.MoveFromPlayer; break;
			}
			case "T":
			{
				moves[i] = BossAI.Throw; break;
			}
			case "A":
			{
				moves[i] = BossAI.Atack; break;
			}
			}
		}
		
		return moves;
	}
	
	public static int GetBossMovesAmount(int boss){
		if(!Init)
			Initialize();
		
		var rowAt = data[boss-1];
		var numOfMoves = 1;
		// Counting stops at the first missing or empty column. For "1"="R", "2"="A" and "3"="",
		// the loop ends with numOfMoves 3 and returns 2.
		while(rowAt.ContainsKey(numOfMoves.ToString()) && rowAt[numOfMoves.ToString()]!=string.Empty)
			numOfMoves++;
		return numOfMoves-1;
	}
}
