/*
 * Turns touches, mouse presses and arrow keys into two per-frame static flags, accelG and
 * deAccelG, for other scripts to read. On-screen drive and brake textures only count while the
 * static controls object is active. Start deactivates that object.
 */
using System;
using System.Linq;
using UnityEngine;

public class multitouch : MonoBehaviour
{

    public static bool accelG, deAccelG;
    public static bool gearG;
    public GUITexture Gbrake, GDrivee;
    public bool DriveBackwards, Drive;
    int BTouchCount;
    bool Released;
    public static GameObject controls;
    
    GameObject gearsetup;
    void MovementControl(Vector2 position)
    {
        // While the controls are inactive, presses on drive or brake are ignored.
        if (controls.activeInHierarchy) { 
            if (GDrivee.GetScreenRect().Contains(position))
            {
                accelG = true;
                print("accelaration");
            }
            if (Gbrake.GetScreenRect().Contains(position))
            {	
                deAccelG = true;
                print("deaccelaration");
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        gearG = false;

        GDrivee.pixelInset = new Rect(0, 0, Screen.width / 14, Screen.height / 4.5f);
        Gbrake.pixelInset = new Rect(0, 0, Screen.width / 12, Screen.height / 8);
        controls = GameObject.Find("NewPlayareabtns");
        controls.SetActive(false);
        
    }

    // Update is called once per frame
    void Update()
    {
        // Cleared every frame and then set again, so a flag stays true only while a touch or key
        // holds it. A mouse press counts only on the frame it goes down.
        accelG = false;
        deAccelG = false;
        Input.multiTouchEnabled = true;
        for (int i = 0; i < Input.touchCount; i++)
        {
            MovementControl(Input.touches[i].position);
        }
        if (Input.GetMouseButtonDown(0))
        {
            MovementControl(Input.mousePosition);
        }
        if (Input.GetKey(KeyCode.UpArrow))
        {
            accelG = true;
        }
        if (Input.GetKey(KeyCode.DownArrow))
        {
            deAccelG = true;
        }
    }
    void OnMouseDrag()
    {

    }
}
