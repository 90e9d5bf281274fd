/*
 * Shows a Chartboost interstitial ten seconds after Start and again every ten seconds, using a
 * coroutine that starts a fresh copy of itself after each ad.
 */
using UnityEngine;
using System.Collections;
using ChartboostSDK;
public class ChartboostIntersitial : MonoBehaviour {

    void Start()
    {
        showChart();
    }

    void Update()
    {
   
    }
    public IEnumerator ShowChartBoost()
    {
        yield return new WaitForSeconds(10);
        Chartboost.showInterstitial(CBLocation.Default);
        // Starting a new coroutine here keeps the loop running, and this one then ends, so only
        // one wait is pending at a time.
        showChart();
    }
    public void showChart()
    {
        StartCoroutine(ShowChartBoost());
    }

}
