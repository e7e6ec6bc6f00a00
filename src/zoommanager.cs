/*
 * Maps a scrollbar to four zoom levels on the player's GunHanddle, and puts the scrollbar back to
 * 0 on any frame the gun reports it is not zooming.
 */
using UnityEngine;
using UnityEngine.UI;

public class zoommanager : MonoBehaviour {

    public Scrollbar Slider;
    public GameObject player;
    public Camera my;
    public GameObject scrollbar;
    public GameObject ZBTN;
	// Use this for initialization
	void Start ()
    {
		
	}

    // Update is called once per frame
    void Update()
    {
        if(!player.GetComponent<GunHanddle>().returnzooming())
        {
            Slider.value = 0f;
        }
    }

    /// <summary>
    /// Quarters of the scrollbar pick ZoomAdjust levels 3, 2, 1 and 0 from the top down, and only
    /// the lowest quarter calls Zoomminus instead of Zoom. Example: 0.6 falls in [0.5, 0.75) and
    /// gives level 2. Time.timeScale is set to 1 on every change.
    /// </summary>
    public void onvaluchaged()
    {
        Debug.Log("Zoom Function Call" + Slider.value);
        Time.timeScale = 1f;
        if (Slider.value >=0.75f && Slider.value <=1f)
        {
          
            player.GetComponent<GunHanddle>().Zoom();
            
            player.GetComponent<GunHanddle>().ZoomAdjust(3);

        }

        else if (Slider.value >= 0.5f && Slider.value < 0.75f)
        {
            
            player.GetComponent<GunHanddle>().Zoom();
           
            player.GetComponent<GunHanddle>().ZoomAdjust(2);

        }
        else if (Slider.value >= 0.25f && Slider.value < 0.5f)
        {
          
            player.GetComponent<GunHanddle>().Zoom();
            
            player.GetComponent<GunHanddle>().ZoomAdjust(1);

        }
        else if (Slider.value >= 0f && Slider.value < 0.25f)
        {
            
            player.GetComponent<GunHanddle>().Zoomminus();
            
            player.GetComponent<GunHanddle>().ZoomAdjust(0);

        }
    }

}
