/*
 * Switches the view between the game manager's main camera and five extra camera objects, and runs
 * a timed intro sequence. Each switch method turns one of these six cameras on and the other five
 * off, so the camera it names is left as the only active one. BusComing turns on the manager's
 * NewCam and, after a wait, either shows the tutorial with the action camera or goes back to the
 * main camera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VideoCamera : MonoBehaviour
{

    public GameManager GM;
    public GameObject CamOne;
    public GameObject CamTwo;
    public GameObject CamThree;
    public GameObject CamFour;
    public GameObject CamFive;
    public GameObject NewCam;
    /// <summary>
    /// Only the five extra cameras are turned off here; the main camera keeps whatever state the
    /// scene gave it.
    /// </summary>
    void Start()
    {
        CamOne.SetActive(false);
        CamTwo.SetActive(false);
        CamThree.SetActive(false);
        CamFour.SetActive(false);
        CamFive.SetActive(false);
    }

   
    void Update()
    {
        
    }
    /// <summary>
    /// Turns the main camera back on and all five extra cameras off.
    /// </summary>
    public void MainCamera()
    {
        GM.MainCamera.SetActive(true);
        CamOne.SetActive(false);
        CamTwo.SetActive(false);
        CamThree.SetActive(false);
        CamFour.SetActive(false);
        CamFive.SetActive(false);
    }
    /// <summary>
    /// CameraOne to CameraFive all follow the same pattern: the main camera is turned off, the
    /// named camera is turned on and the other four are turned off. A new camera object would need
    /// a line in every one of these methods.
    /// </summary>
    public void CameraOne()
    {
        GM.MainCamera.SetActive(false);
        CamOne.SetActive(true);
        CamTwo.SetActive(false);
        CamThree.SetActive(false);
        CamFour.SetActive(false);
        CamFive.SetActive(false);
    }
    public void CameraTwo()
    {
        GM.MainCamera.SetActive(false);
        CamOne.SetActive(false);
        CamTwo.SetActive(true);
        CamThree.SetActive(false);
        CamFour.SetActive(false);
        CamFive.SetActive(false);
    }
    public void CameraThree()
    {
        GM.MainCamera.SetActive(false);
        CamOne.SetActive(false);
        CamTwo.SetActive(false);
        CamThree.SetActive(true);
        CamFour.SetActive(false);
        CamFive.SetActive(false);
    }
    public void CameraFour()
    {
        GM.MainCamera.SetActive(false);
        CamOne.SetActive(false);
        CamTwo.SetActive(false);
        CamThree.SetActive(false);
        CamFour.SetActive(true);
        CamFive.SetActive(false);
    }
    public void CameraFive()
    {
        GM.MainCamera.SetActive(false);
        CamOne.SetActive(false);
        CamTwo.SetActive(false);
        CamThree.SetActive(false);
        CamFour.SetActive(false);
        CamFive.SetActive(true);
    }
    /// <summary>
    /// The rest of the sequence runs in WaitNew, so this method returns at once.
    /// </summary>
    public void BusComing()
    {
        GM.NewCam.SetActive(true);
        StartCoroutine(WaitNew());
    }
    IEnumerator WaitNew()
    {
        // Five seconds after BusComing the manager's ImageFade is called, and the branch below
        // runs one second later, six seconds after the start.
        yield return new WaitForSeconds(5f);
        GM.ImageFade();

        yield return new WaitForSeconds(1f);
        // tutorialSeen is static, so all GameManager instances share it. The first run shows the
        // tutorial and then sets the flag, so every later run takes the else branch.
        if (!GameManager.tutorialSeen)
        {
            GM.Tutorial();
            GM.cameraAction.SetActive(true);
            GM.MainCamera.SetActive(false);
            GameManager.tutorialSeen = true;
        }
        else
        {
            // Later runs skip the tutorial: they go back to the main camera and hide the action
            // camera and both dumyPerson objects.
            GM.MainCamera.SetActive(true);
            GM.cameraAction.SetActive(false);
            GM.dumyPerson.SetActive(false);
            GM.dumyPerson2.SetActive(false);
        }

    }
}
