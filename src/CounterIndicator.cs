/*
 * Draws a row of counter sprites, one per move left, and greys out used ones as moves are spent.
 */
using System.Collections.Generic;
using UnityEngine;

public class CounterIndicator: MonoBehaviour
{
    
	public UI2DSprite Counter;
	
	public List<UI2DSprite> CounterList;
	
	/// <summary>
	/// Builds one counter per remaining move (TargetCount minus CurrentMoveCount) across a 550-unit
	/// strip, centred on this transform.
	/// </summary>
	void Start()
	{
		CounterList = new List<UI2DSprite>();
		int tileCount = Singleton<LevelDataHelper>.Instance.TargetCount -  Singleton<LevelDataHelper>.Instance.CurrentMoveCount;
	 // For 5 moves: width 110, posX = -275 + 55 = -220, so the x positions are -220, -110, 0, 110
	 // and 220.
	 int width = 550/tileCount;
		int posX =(int)(-1 * ((width * tileCount)/2f)+(width /2f));
		 
		
		for(int i = 1; i <= tileCount; i++)
		{
			float x = posX + ((i-1) * width);
			Vector3 localPos = new Vector3(x, 0, 0);
			
			UI2DSprite counter = Instantiate(Counter, transform.position, Quaternion.identity);
			// Each sprite is 10 units wider than its slot, so neighbours overlap slightly.
			counter.width = width + 10;
			counter.transform.parent = transform;
			counter.transform.localScale = Vector3.one;
			counter.transform.localPosition = localPos;
			CounterList.Add(counter);				
		}
	}
	
	
	/// <summary>
	/// Recomputes the moves left and turns every counter from that index onward white. For example,
	/// with 5 counters and 3 moves left, counters 3 and 4 change.
	/// </summary>
	public void Refresh()
	{
		int tileCount = Singleton<LevelDataHelper>.Instance.TargetCount -  Singleton<LevelDataHelper>.Instance.CurrentMoveCount;			
		for(int i = tileCount; i < CounterList.Count; i++)
		{
			CounterList[i].GetComponent<TargetColourSetUp>().ChangeToWhite();
		}
	}
	
	
	
}
