/// <summary>
/// Holds a factory's grade and a robot count per robot id, in an array sized to
/// ApplicationController.ROBOT_VARIETY.
/// </summary>
[System.Serializable]
public class FactoryData : ReservableData
{
	public int[] robots = new int[ApplicationController.ROBOT_VARIETY];
	
	public int grade;
	
	public override void update()
	{
		// Grows a shorter stored array to the current variety count, copying existing counts; new
		// types start at 0, and longer arrays are left as they are.
		if (robots.Length < ApplicationController.ROBOT_VARIETY)
		{
			int[] copy = new int[ApplicationController.ROBOT_VARIETY];
			for (int i = 0; i < robots.Length; i++)
			{
				copy[i] = robots[i];
			}

			robots = copy;
			UnityEngine.Debug.Log("FactoryData.robots Update");
		}
	}
	
	public virtual void addRobot(int robotId)
	{
		robots[robotId] = robots[robotId] + 1;
	}
	
	/// <summary>
	/// Returns false and leaves the count at 0 rather than going negative.
	/// </summary>
	public virtual bool removeRobot(int robotId)
	{
		if (robots[robotId] > 0)
		{
			robots[robotId] = robots[robotId] - 1;
			return true;
		}
		else
		{
			return false;
		}
	}
	
	public virtual int robotCount()
	{
		int count = 0;
		for (int i = 0; i < robots.Length; i++)
		{
			count += robots[i];
		}
		return count;
	}
}
