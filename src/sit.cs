/*
 * When the player enters this trigger, the character is placed at child 1 of the current level,
 * the action camera at child 2, and the player goes from joystick control to the sit button. Level
 * is counted from 1, so level 1 uses levels[0].
 */
using UnityEngine;

public class sit : MonoBehaviour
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
            GM.Character.transform.position = GM.levels[GM.Level-1].transform.GetChild(1).transform.position;
            GM.Character.transform.rotation = GM.levels[GM.Level-1].transform.GetChild(1).transform.rotation;

            GM.cameraAction.transform.position = GM.levels[GM.Level - 1].transform.GetChild(2).transform.position;
            GM.cameraAction.transform.rotation = GM.levels[GM.Level - 1].transform.GetChild(2).transform.rotation;

            GM.Character.GetComponent<Person>().anim.SetBool("walk", false);
            GM.Character.GetComponent<Person>().anim.SetBool("run", false);
            GM.Character.GetComponent<Person>().anim.SetBool("idle", true);
            // Hiding the joystick and showing the sit button turns the player's controls into a
            // single sit action.
            GM.JoyStick.SetActive(false);
            GM.sitButton.SetActive(true);

            GM.cameraAction.SetActive(true);
            GM.MainCamera.SetActive(false);


            // Destroy takes effect only after this frame's update, so the line below still runs.
            // After that the trigger cannot fire again.
            Destroy(gameObject);


            GM.levels[GM.Level - 1].transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);


        }

    }
}
