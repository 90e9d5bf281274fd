using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TabSelector : MonoBehaviour {
    public int id;
	public GameObject[] all;
    // Use this for initialization
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
    }


    public void Showtab()
    {
            // Disables every panel first, so only all[id] stays active.
            shutdown();
            all[id].SetActive(true);
    }

    void shutdown()
    {
		for (int i = 0; i < all.Length; i++) {
			all[i].SetActive(false);
		}
    }


}
