/*
 * Runs a loop of random care requests. After a delay, a request index from 0 to 3 is picked, and
 * its prompt and arrow are shown. A matching drop, reported through the static checker and dropped
 * fields, fulfils the request. The controller then shows a large image for a while and schedules
 * the next request. Drop slots write those static fields, and Update polls and clears them every
 * frame.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class GameControllercomp : MonoBehaviour
{
    public int id;
    public static bool arrived;
    /// <summary>
    /// One flag per drop slot, sized by scene index in Start. A slot sets its entry, and Update
    /// clears it after reading.
    /// </summary>
    public static bool[] checker;
    public static GameObject dropped;
    public Sprite[] pamper;
    public GameObject[] all;
    public GameObject[] allbig;
    public GameObject[] arrows;
    public GameObject popbg;
    /// <summary>
    /// Index of the current request, 0 to 3, chosen in Wait. It also indexes all, arrows and the
    /// matching allbig entry.
    /// </summary>
    int need;
    public static bool ordercompleted;
    void Start()
    {
        arrived = false;
        // The first request appears two seconds after start. Scene index 2 gets one slot flag, 3
        // gets two, 4 gets three and 5 gets four; any other scene leaves checker as it was.
        StartCoroutine(Wait(2)); if (Application.loadedLevel == 2)
        {
            checker = new bool[1];
        }
        else if (Application.loadedLevel == 3)
        {
            checker = new bool[2];
        }
        else if (Application.loadedLevel == 4)
        {
            checker = new bool[3];
        }
        else if (Application.loadedLevel == 5)
        {
            checker = new bool[4];
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (checker[id])
        {
            print("Correct one " + dropped.tag + " need " + need);
            arrived = true;
            // The flag is cleared before the tag test, so a drop that does not fit the current
            // request is consumed and ignored.
            checker[id] = false;
            // Casting need to CorrectTag and adding it to a string gives that member's name, so
            // need 1 matches only a dropped tag equal to the name of CorrectTag value 1. A request
            // whose prompt is already hidden is also ignored.
            if (dropped.tag != "" + (CorrectTag)need || !all[need].activeSelf)
            {
                return;
            }
            LevelController.isHearted = true;
            ordercompleted = true;
            print("ordercompleted = true");
            arrows[need].SetActive(false);
            if (dropped.tag == "pamper" && need == 0)
            {
                // Range with int bounds excludes the upper bound, so this picks sprite 1 or 2. The
                // image stays enabled after the wait, because Wait hides it only when the next
                // request is again 0.
                allbig[0].GetComponent<Image>().sprite = pamper[UnityEngine.Random.Range(1, 3)];
                allbig[0].GetComponent<Image>().enabled = true;
                print("pamper");
                all[need].SetActive(false);
                popbg.GetComponent<Animator>().SetBool("boloon", true);
                // A random whole-number delay of 5, 6 or 7 seconds before the next request.
                StartCoroutine(Wait(UnityEngine.Random.Range(5, 8)));
            }
            else if (dropped.tag == "feeder" && need == 1)
            {
                print("feeder");
                StartCoroutine(feeding());
                all[need].SetActive(false);
                popbg.GetComponent<Animator>().SetBool("boloon", true);
            }
            else if (dropped.tag == "kidko" && need == 2)
            {
                StartCoroutine(kidko());
                print("kidko");
                all[need].SetActive(false);
                popbg.GetComponent<Animator>().SetBool("boloon", true);
            }
            else if (dropped.tag == "powder" && need == 3)
            {
                StartCoroutine(powder());
                print("powder");
                all[need].SetActive(false);
                popbg.GetComponent<Animator>().SetBool("boloon", true);
            }
        }
    }

    /// <summary>
    /// Each care coroutine shows its large image for a fixed time (powder 2 s, feeding 3 s, kidko 8
    /// s). It then schedules the next request after another 5 to 7 seconds.
    /// </summary>
    IEnumerator powder()
    {
        allbig[3].GetComponent<Image>().enabled = true;
        yield return new WaitForSeconds(2);
        allbig[3].GetComponent<Image>().enabled = false;
        StartCoroutine(Wait(UnityEngine.Random.Range(5, 8)));
    }

    IEnumerator Wait(int seconds)
    {
        yield return new WaitForSeconds(seconds);
        // The upper bound is exclusive, so need is 0 to 3, and all and arrows need at least four
        // entries. The same request can be picked twice in a row.
        need = UnityEngine.Random.Range(0, 4);
        print(need);
        ordercompleted = false;
        print("ordercompleted = false");
        all[need].SetActive(true);
        popbg.GetComponent<Animator>().SetBool("boloon", false);
        if (need == 0)
        {

            allbig[0].GetComponent<Image>().enabled = false;
        }
        arrows[need].SetActive(true);
    }
    IEnumerator feeding()
    {
        allbig[1].GetComponent<Image>().enabled = true;
        yield return new WaitForSeconds(3);
        allbig[1].GetComponent<Image>().enabled = false;
        StartCoroutine(Wait(UnityEngine.Random.Range(5, 8)));
    }
    IEnumerator kidko()
    {
        allbig[2].GetComponent<Image>().enabled = true;
        yield return new WaitForSeconds(8);
        allbig[2].GetComponent<Image>().enabled = false;
        StartCoroutine(Wait(UnityEngine.Random.Range(5, 8)));
    }
}
