/*
 * WeatherRandom picks rain, snow or neither with equal odds, since Random.Range(0, 3) returns 0, 1
 * or 2 and only 0 and 1 turn on an effect; nothing here turns an effect off.
 */
using UnityEngine;

public class WeatherManager : MonoBehaviour {
    public ParticleSystem rain;
    public ParticleSystem snow;

	public void WeatherRandom()
    {
        int index = Random.Range(0, 3);
        switch (index)
        {
            case 0:
                rain.gameObject.SetActive(true);
                break;
            case 1:
                snow.gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }
}
