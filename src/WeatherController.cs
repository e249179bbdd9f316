/*
 * At scene start, sets the weather and the color grading for the running mission. Init skips three
 * named levels and runs only while KillSwitchManager.newMap is true. It reads both stages from
 * WeatherData, applies the matching LUT texture and blend to the AmplifyColorEffect on this object
 * when that component is present, and activates one weather object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class WeatherController : MonoBehaviour
{

    private AmplifyColorEffect amplifyColorEffect;

    public Texture[] TimeOfDayLutTextures;

    public float[] TimmeOfDayBlend;

    public GameObject[] weatherGo;

    void Start()
    {
        this.Init();

    }

    private void Init()
    {
        if (SceneManager.GetActiveScene().name != "Level_02" 
            && SceneManager.GetActiveScene().name != "Level_08"
            && KillSwitchManager.newMap 
            && SceneManager.GetActiveScene().name != "Level_11")
        {
            amplifyColorEffect = this.GetComponent<AmplifyColorEffect>();
            // MissionToRun minus one is the table row, so mission 1 reads row 0; weatherGo needs
            // an element for every weather_stage value the table uses.
            int weatherStage = WeatherData.GetWeatherStage((int)MissionData.MissionToRun - 1);
            int timeofdayStage = WeatherData.GetTimeOfDayStage((int)MissionData.MissionToRun - 1);

            if (amplifyColorEffect != null)
            {
                // Applied only when timeofdayStage is an index of the array. Otherwise the effect
                // keeps its current LUT or blend.
                if (timeofdayStage < TimeOfDayLutTextures.Length)
                    amplifyColorEffect.LutTexture = TimeOfDayLutTextures[timeofdayStage];
                if (timeofdayStage < TimmeOfDayBlend.Length)
                    amplifyColorEffect.BlendAmount = TimmeOfDayBlend[timeofdayStage];
            }

            weatherGo[weatherStage].SetActive(true);
        }
    }
}
