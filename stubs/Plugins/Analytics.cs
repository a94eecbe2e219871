// Stand-in for the Google Analytics plug-in's Analytics.gua: records and prints each screen hit.
using System.Collections.Generic;
using UnityEngine;

public class Analytics
{
	public static Analytics gua = new Analytics();
	public List<string> screenHits = new List<string>();

	public void sendAppScreenHit(string screenName)
	{
		screenHits.Add(screenName);
		Debug.Log("Analytics: screen hit " + screenName);
	}
}
