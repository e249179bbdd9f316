/*
 * Holds static tutorial flags and timers, reports elapsed time as an attribute map, and reacts to
 * two numbered tutorial steps.
 */
using UnityEngine;
using System.Collections.Generic;


public class TutorialController : MonoBehaviour
{
    public static bool bool_time_to_pass_InGame = false;
    public static bool bool_time_to_pass_minus_directions_InGame = false;
    public static float time_to_pass_InGame = 0;
    public static float time_to_pass_minus_directions_InGame = 0;

    public static bool box_hit = false;
    public static bool with_medkit = false;
    public static bool with_genade = false;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    public static Dictionary<string, string> GetAtributes()
    {
        Dictionary<string, string> atributes = new Dictionary<string, string>();
        // Truncated to whole seconds since startup, so 83.7 becomes "83".
        atributes.Add("time_overall", ((int)Time.realtimeSinceStartup).ToString());
        return atributes;
    }

    public static void EventStep(int step)
    {

        // Step 18 needs GameController.instance to exist; steps other than 18 and 22 do nothing.
        if (step == 18)
        {
            GameController.instance.wavemanager.gameObject.SetActive(true);
        }
        if (step == 22)
        {

            bool_time_to_pass_minus_directions_InGame = false;
        }
    }
}
