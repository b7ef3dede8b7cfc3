/*
 * Picks world blocks in fixed chains. The first call returns block 00. After 00, one of three
 * chains starts at random: 01 to 04, 05 to 08 or 09 to 12. Each chain then steps in order and
 * returns to 00, so calls must be made in sequence and each instance keeps its own position.
 */
using UnityEngine;

public class WorldBlockFactory : MonoBehaviour {

	public GameObject wBlock00;
	public GameObject wBlock01;
	public GameObject wBlock02;
	public GameObject wBlock03;
	public GameObject wBlock04;
	public GameObject wBlock05;
	public GameObject wBlock06;
	public GameObject wBlock07;
	public GameObject wBlock08;
	public GameObject wBlock09;
	public GameObject wBlock10;
	public GameObject wBlock11;
	public GameObject wBlock12;

	/// <summary>
	/// -1 means no block has been served yet; any value not listed below falls back to block 00.
	/// </summary>
	private int lastPieceID = -1;

	// returns the next world piece
	// does weighted randomization
	public GameObject getNextWorldBlock()
	{
		if(lastPieceID==-1)
		{
			lastPieceID = 0;
			return wBlock00;
		}
		else if(lastPieceID==0)
		{
			// With rnd in [0,1], about 10% of draws pick 01, 25% pick 05 (over 0.10 up to 0.35),
			// and about 65% pick 09.
			float rnd = Random.Range(0.0f,1.0f);
			if(rnd<=0.10f)
			{
				lastPieceID = 1;
				return wBlock01;
			}
			else if(rnd<=0.35f)
			{
				lastPieceID = 5;
				return wBlock05;
			}
			else
			{
				lastPieceID = 9;
				return wBlock09;
			}
		}

		else if(lastPieceID==1)
		{
			lastPieceID = 2;
			return wBlock02;
		}
		else if(lastPieceID==2)
		{
			lastPieceID = 3;
			return wBlock03;
		}
		else if(lastPieceID==3)
		{
			lastPieceID = 4;
			return wBlock04;
		}
		else if(lastPieceID==4)
		{
			lastPieceID = 0;
			return wBlock00;
		}

		else if(lastPieceID==5)
		{
			lastPieceID = 6;
			return wBlock06;
		}
		else if(lastPieceID==6)
		{
			lastPieceID = 7;
			return wBlock07;
		}
		else if(lastPieceID==7)
		{
			lastPieceID = 8;
			return wBlock08;
		}
		else if(lastPieceID==8)
		{
			lastPieceID = 0;
			return wBlock00;
		}

		else if(lastPieceID==9)
		{
			lastPieceID = 10;
			return wBlock10;
		}
		else if(lastPieceID==10)
		{
			lastPieceID = 11;
			return wBlock11;
		}
		else if(lastPieceID==11)
		{
			lastPieceID = 12;
			return wBlock12;
		}
		else if(lastPieceID==12)
		{
			lastPieceID = 0;
			return wBlock00;
		}
		else
		{
			lastPieceID = 0;
			return wBlock00;
		}
	}
}
