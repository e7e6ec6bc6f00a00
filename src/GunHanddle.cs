using UnityEngine;

/// <summary>
/// The player's gun and aim. The player carries the camera, so shots and zoom go along its view.
/// </summary>
public class GunHanddle : MonoBehaviour
{
    public static GunHanddle instance;

    [System.Serializable]
    public class Gun
    {
        public int ClipSize;
        public int Clip;
        public int Magazine;
    }

    // The four guns in store order: hunting, modern, delta, victor.
    public Gun[] guns;
    public Gun CurrentGun;
    // The camera's field of view at zoom levels 0 (normal) to 3 (narrowest).
    public float[] zoomLevels = { 60f, 40f, 25f, 15f };
    private bool zooming;
    private Camera cam;

    void Awake()
    {
        instance = this;
        cam = GetComponent<Camera>();
        CurrentGun = guns[PlayerPrefs.GetInt("CurrentGun")];
    }

    void Update()
    {
        // PlayerPrefs "Controls" is 0 for tilt and 1 for touch, as Options stores it.
        if (PlayerPrefs.GetInt("Controls") == 0)
        {
            transform.eulerAngles = new Vector3(-Input.acceleration.y, Input.acceleration.x, 0f) * 90f;
        }
        else
        {
            transform.Rotate(new Vector3(-Input.GetAxis("Mouse Y"), Input.GetAxis("Mouse X"), 0f));
        }
    }

    public void Shoot()
    {
        if (CurrentGun.Clip <= 0)
        {
            if (CurrentGun.Magazine > 0)
            {
                CurrentGun.Magazine--;
                CurrentGun.Clip = CurrentGun.ClipSize;
            }
            else
            {
                GUIManager.Instance.AmmoFail.SetActive(true);
                GUIManager.Instance.Invoke("MsgDeactive", 1.3f);
            }
            return;
        }
        CurrentGun.Clip--;
        RaycastHit hit;
        if (!Physics.Raycast(cam.transform.position, cam.transform.forward, out hit))
        {
            return;
        }
        GameObject target = hit.collider.gameObject;
        if (target.tag == "shooterbodyhit" || target.tag == "shooterheadhit")
        {
            ZombiesAI zombie = hit.collider.GetComponentInParent<ZombiesAI>();
            bool living = zombie.energy > 0f;
            if (target.tag == "shooterbodyhit")
            {
                zombie.bodyhit();
            }
            else
            {
                zombie.headshot();
            }
            if (living && zombie.energy <= 0f)
            {
                ScoreManager.Instance.currentKills++;
            }
        }
        else if (target.tag == "shooters")
        {
            GUIManager.Instance.what = 2;
            GUIManager.Instance.GameOver();
        }
    }

    public void Zoom()
    {
        zooming = true;
    }

    public void Zoomminus()
    {
        zooming = false;
    }

    public bool returnzooming()
    {
        return zooming;
    }

    public void ZoomAdjust(int level)
    {
        cam.fieldOfView = zoomLevels[level];
    }
}
