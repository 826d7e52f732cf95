/*
 * Runs a staged quiz-like panel sequence when the player enters this trigger. On entry the
 * character and action camera snap to children 1 and 2 of the current level, the character sits,
 * and Test1 shows the first panel and its three buttons one second later. testTwo, testThree and
 * testFour each hide the previous stage's panel and buttons and show the next, so they are meant
 * to be called in that order. Fail and win end the sequence by setting a flag on the manager and
 * going back to the main camera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class stay : MonoBehaviour
{
 
    public GameManager GM;
    public GameObject plane;
    public GameObject plane1;
    public GameObject plane2;
    public GameObject plane3;
    public GameObject plane4;
    public GameObject Btn_11;
    public GameObject Btn_12;
    public GameObject Btn_13;
    public GameObject Btn_21;
    public GameObject Btn_22;
    public GameObject Btn_23;
    public GameObject Btn_31;
    public GameObject Btn_32;
    public GameObject Btn_33;
    public GameObject Btn_41;
    public GameObject Btn_42;
    public GameObject Btn_43;
    public GameObject btnObj;
    void Start()
    {
     
    }
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            GM.Character.transform.position = GM.levels[GM.Level-1].transform.GetChild(1).transform.position;
            GM.Character.transform.rotation = GM.levels[GM.Level-1].transform.GetChild(1).transform.rotation;

            GM.cameraAction.transform.position = GM.levels[GM.Level - 1].transform.GetChild(2).transform.position;
            GM.cameraAction.transform.rotation = GM.levels[GM.Level - 1].transform.GetChild(2).transform.rotation;

            GM.Character.GetComponent<Person>().anim.SetBool("run", false);
            GM.Character.GetComponent<Person>().anim.SetBool("walk", false);
            // idle is cleared here, unlike in the other triggers, so that the sit animation can
            // take over.
            GM.Character.GetComponent<Person>().anim.SetBool("idle", false);
            GM.Character.GetComponent<Person>().anim.SetBool("sit", true);
            GM.JoyStick.SetActive(false);
            GM.MainCamera.SetActive(false);
            GM.cameraAction.SetActive(true);
            // Test1 waits one second before showing the panel, so the camera switch happens first.
            StartCoroutine(Test1());
        }
      


    }
    IEnumerator Test1()
    {
        yield return new WaitForSeconds(1f);
        // plane stays on through every stage; only the numbered panels plane1 to plane4 change.
        plane.SetActive(true);
        plane1.SetActive(true);
        Btn_11.SetActive(true);
        Btn_12.SetActive(true);
        Btn_13.SetActive(true);
    }
    /// <summary>
    /// Stage 1 to stage 2: plane1 and Btn_11–13 are hidden, and plane2 and Btn_21–23 are shown.
    /// </summary>
    public void testTwo()
    {
      
        plane1.SetActive(false);
        plane2.SetActive(true);
        Btn_11.SetActive(false);
        Btn_12.SetActive(false);
        Btn_13.SetActive(false);
        Btn_21.SetActive(true);
        Btn_22.SetActive(true);
        Btn_23.SetActive(true);
    }
    public void testThree()
    {
        plane2.SetActive(false);
        plane3.SetActive(true);
        Btn_21.SetActive(false);
        Btn_22.SetActive(false);
        Btn_23.SetActive(false);
        Btn_31.SetActive(true);
        Btn_32.SetActive(true);
        Btn_33.SetActive(true);

    }
    /// <summary>
    /// Last stage: nothing here hides plane4 or Btn_41–43.
    /// </summary>
    public void testFour()
    {
        plane3.SetActive(false);
        plane4.SetActive(true);
        Btn_31.SetActive(false);
        Btn_32.SetActive(false);
        Btn_33.SetActive(false);
        Btn_41.SetActive(true);
        Btn_42.SetActive(true);
        Btn_43.SetActive(true);
    }

    /// <summary>
    /// Fail and win differ only in which manager flag they set, damage or win. Both hide only plane
    /// and btnObj, leaving the numbered panels and buttons as they were.
    /// </summary>
    public void Fail()
    {
    
        GM.damage = true;
        GM.cameraAction.SetActive(false);
        GM.MainCamera.SetActive(true);
        plane.SetActive(false);
        btnObj.SetActive(false);
    }

    public void win()
    {
        GM.win = true;
        GM.cameraAction.SetActive(false);
        GM.MainCamera.SetActive(true);
        plane.SetActive(false);
        btnObj.SetActive(false);
    }
}
