/*
 * When the player enters this trigger, the character is moved to child 3 of the current level and
 * the action camera to child 4. The trigger also swaps the main camera for the action camera,
 * hides the joystick and shows the sit button. It then calls the manager's ImageFade and, one
 * second later, shows the stand button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class study : MonoBehaviour
{
    public GameManager GM;
    void Start()
    {
        
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // Children 3 and 4 are used here, where the sit and stay triggers use children 1 and
            // 2.
            GM.Character.transform.position = GM.levels[GM.Level-1].transform.GetChild(3).transform.position;
            GM.Character.transform.rotation = GM.levels[GM.Level-1].transform.GetChild(3).transform.rotation;

            GM.cameraAction.transform.position = GM.levels[GM.Level - 1].transform.GetChild(4).transform.position;
            GM.cameraAction.transform.rotation = GM.levels[GM.Level - 1].transform.GetChild(4).transform.rotation;

            GM.Character.GetComponent<Person>().anim.SetBool("run", false);
            GM.Character.GetComponent<Person>().anim.SetBool("walk", false);
            GM.Character.GetComponent<Person>().anim.SetBool("idle", true);
            GM.MainCamera.SetActive(false);
            GM.cameraAction.SetActive(true);
            GM.JoyStick.SetActive(false);
            GM.sitButton.SetActive(true);
            GM.ImageFade();

            // The trigger object is not destroyed, so entering it again repeats the whole setup
            // and starts another one-second wait.
            StartCoroutine(waitKro());

        }
    }
    IEnumerator waitKro()
    {
        yield return new WaitForSeconds(1);
        // The stand button appears one second after entry, while the sit button is already
        // showing.
        GM.standButton.SetActive(true);
    }
}
