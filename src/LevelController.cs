/*
 * Keeps a per-scene heart total saved in PlayerPrefs under "heart" plus the loaded scene index.
 * Each frame the static isHearted flag is set, Update counts one event, and every caresPerHeart
 * events award a heart that is flashed, displayed and saved. Update also picks the level badge
 * sprite from the total every frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class LevelController : MonoBehaviour
{

    public GameObject heart;
    public Sprite[] levels;
    public GameObject level;
    public GameObject levelcomplete;
    private int heartCounter;
    private int caresPerHeart;
    private int hearts;
    public static bool isHearted;
    public Text text;
    // Use this for initialization
    private void Start()
    {
        isHearted = false;
        hearts = PlayerPrefs.GetInt("heart" + Application.loadedLevel, 0);
        text.text = "" + hearts;
        // Scene 3 needs 6 events per heart, while scene 0 gives 0, which the incremented counter
        // never equals.
        caresPerHeart = Application.loadedLevel * 2;
        heartCounter = 0;
    }

    public void BackToMain()
    {
        Application.LoadLevel(0);
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(1);
        }
        if (isHearted)
        {
            heartCounter++;
            // Clearing the flag makes each setting count once.
            isHearted = false;
            print(heartCounter);
            if (heartCounter == caresPerHeart)
            {
                heartCounter = 0;
                StartCoroutine(heartshow());
                hearts++;
                text.text = "" + hearts;
                PlayerPrefs.SetInt("heart" + Application.loadedLevel, hearts);
                // Milestones flash the level-complete panel; 20 and 50 also match the sprite
                // thresholds below.
                if (hearts == 20 || hearts == 50 || hearts == 100)
                {
                    StartCoroutine(levelcompleteshow());
                    print("worked");
                }
                
            }
        }
        // Needs at least three sprites in levels; 20 to 49 hearts selects index 1.
        if (hearts < 20)
        {
            level.GetComponent<Image>().sprite = levels[0];
        }else if (hearts < 50)
        {
            level.GetComponent<Image>().sprite = levels[1];
        }
        else
        {
            level.GetComponent<Image>().sprite = levels[2];
        }
    }

    IEnumerator heartshow()
    {
        heart.SetActive(true);
        yield return new WaitForSeconds(1);
        heart.SetActive(false);
    }

    IEnumerator levelcompleteshow()
    {
        levelcomplete.SetActive(true);
        yield return new WaitForSeconds(1);
        levelcomplete.SetActive(false);
    }
}
