/*
 * Passes its ID to DailyTaskController's claim handler when clicked, returning 0.
 */
using UnityEngine;

public class DailyTaskButton : MonoBehaviour, IClickable
{
	public DailyTaskController dailyTaskController;
	public int ID;

    public float Clicked()
    {
        dailyTaskController.ButtonDailyTaskClicked(ID);
        return 0f; //#97
    }
}
