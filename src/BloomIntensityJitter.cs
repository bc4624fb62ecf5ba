/*
 * Makes a bloom effect flicker. Start sets one random intensity, then starts a loop that
 * alternates a random intensity with the fixed mediumValue, pausing a random minTime to maxTime
 * between steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class BloomIntensityJitter : MonoBehaviour {

    public BloomOptimized bloomTarget;
    public float minValue = 1.5f;
    public float mediumValue = 2.0f;
    public float maxValue = 2.5f;
    public float minTime = 0.1f;
    public float maxTime = 0.2f;
    public bool jittering = true;

    void Start()
    {
        Jitter();
        StartCoroutine(RandomNumberChanger());
    }

    void Jitter()
    {
        bloomTarget.intensity = Random.Range(minValue, maxValue);
    }

    void JitterLow()
    {
        bloomTarget.intensity = Random.Range(minValue, maxValue);
    }

    IEnumerator RandomNumberChanger()
    {
        // jittering is read only at the top of each cycle, so clearing it ends the loop after the
        // current two waits, and setting it again later does not restart it.
        while (jittering)
        {
            yield return new WaitForSeconds(Random.Range(minTime, maxTime));
            Jitter();
            yield return new WaitForSeconds(Random.Range(minTime, maxTime));
            bloomTarget.intensity = mediumValue;
        }
    }
}
