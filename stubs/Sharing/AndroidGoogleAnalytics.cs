// Stand-in for the analytics plug-in: prints each event that it would send.
using System;

public class AndroidGoogleAnalytics
{
	public void SendEvent(string pCategory, string pAction, string pLabel, long pValue)
	{
		Console.WriteLine("Analytics: " + pCategory + " / " + pAction + " / " + pLabel + " / " + pValue);
	}
}
