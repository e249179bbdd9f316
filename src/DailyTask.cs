/*
 * Holds one daily task row's text meshes, claim button and check mark.
 */
using UnityEngine;
public class DailyTask : MonoBehaviour
{
    public DailyTaskContoller dailyTaskController;

    public TextMesh Name;
    public TextMesh Reward;
    public TextMesh Progress;
    public TextMesh ButtonText;
    public GameObject Button;
    public GameObject Check;
}
