/*
 * Cycles a SpriteRenderer through bgSprites, switching whenever accumulated frame time exceeds
 * latency; the modulo wraps the index, so three sprites are shown as indices 1, 2, 0, 1 and
 * onward.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
 
public class BGSpriteChanger : MonoBehaviour 
{
public SpriteRenderer spr;
public List <Sprite> bgSprites;
private int currentSpriteID;
[SerializeField] private float latency;
private float elapsedTime;
 
	void Start () 
	{
		elapsedTime = 0.0f;
		currentSpriteID = 0;
	}

	void Update () 
	{
		elapsedTime += Time.deltaTime;
		if (elapsedTime > latency)
		{
			currentSpriteID = (currentSpriteID + 1) % bgSprites.Count;
			elapsedTime = 0.0f;
			spr.sprite = bgSprites[currentSpriteID];
		}
	}
}
