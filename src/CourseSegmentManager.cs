/// <summary>
/// Numbers of the courses on the course select screen: SegmentNumber gives the course shown on a
/// tile (the number on its icon), DisplaySegmentNumber the tile of a course. The tiles follow
/// the CourseType order.
/// </summary>
public class CourseSegmentManager
{
	private int[] mSegmentNumber;
	private int[] mDisplaySegmentNumber;

	public CourseSegmentManager()
	{
		int courseNum = System.Enum.GetValues(typeof(GameManager.CourseType)).Length;
		mSegmentNumber = new int[courseNum];
		mDisplaySegmentNumber = new int[courseNum];
		for (int i = 0; i < courseNum; i++)
		{
			mSegmentNumber[i] = i;
			mDisplaySegmentNumber[mSegmentNumber[i]] = i;
		}
	}

	public int[] SegmentNumber
	{
		get { return mSegmentNumber; }
	}

	public int[] DisplaySegmentNumber
	{
		get { return mDisplaySegmentNumber; }
	}
}
