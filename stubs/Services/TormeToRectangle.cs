// Stand-in for the rectangle ad shown between screens (AdMob ad plug-in): records the display and,
// since no ad is really up, closes it at once and sends the close message back to the object that
// asked.
using UnityEngine;

public class TormeToRectangle : Singleton<TormeToRectangle>
{
	private bool mIsDisplay;
	private int mDisplayCount;

	/// <summary>
	/// True from Display until the rectangle closes.
	/// </summary>
	public bool IsDisplay
	{
		get { return mIsDisplay; }
	}

	/// <summary>
	/// How many times the rectangle was displayed.
	/// </summary>
	public int DisplayCount
	{
		get { return mDisplayCount; }
	}

	public void Display()
	{
		mIsDisplay = true;
		mDisplayCount++;
	}

	/// <summary>
	/// Names the object told when the rectangle closes. Nothing keeps it open here, so it closes now
	/// and method is sent to target, as the player closing the ad would.
	/// </summary>
	public void SetSendObject(GameObject target, string method)
	{
		mIsDisplay = false;
		target.SendMessage(method);
	}
}
