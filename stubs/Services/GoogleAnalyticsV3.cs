// Stand-in for the analytics plug-in: events are recorded in a list; nothing is sent.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV3 : Singleton<GoogleAnalyticsV3>
{
	private List<(string category, string action, string label, long value)> mEvents = new List<(string, string, string, long)>();

	public static GoogleAnalyticsV3 instance
	{
		get { return Instance; }
	}

	/// <summary>
	/// The events logged so far, oldest first.
	/// </summary>
	public List<(string category, string action, string label, long value)> Events
	{
		get { return mEvents; }
	}

	public void LogEvent(string category, string action, string label, long value)
	{
		mEvents.Add((category, action, label, value));
	}
}
