/*
 * Handles the player character's trigger contacts, one branch per tag, using the GameManager for
 * UI buttons, the current level and the character. Most branches stop the player by hiding the
 * joystick and forcing the animator to idle. Some branches also turn on children of the current
 * level object. The finishLine branch moves the character to its success pose and sets GM.win two
 * seconds later. GM.Level is 1-based: GM.levels and successPos are both read at Level - 1, so
 * level 3 uses index 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Person : MonoBehaviour
{
    public Animator anim;
    public GameManager GM;
    public int countChecks;
    int i = 0;
    int count;
    /// <summary>
    /// Holds the last park or book object touched, for whatever the pick button does. Nothing in
    /// this class clears it, including exit.
    /// </summary>
    public GameObject temp;
    /// <summary>
    /// Needs an entry for every level that reaches a finish line, because it is read at GM.Level -
    /// 1.
    /// </summary>
    public GameObject[] successPos;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        countChecks = 0;

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerStay(Collider other)
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("park"))
        {
            temp = other.gameObject;
            // The pick button replaces the joystick, and the three animator bools below freeze the
            // character in idle until the pick happens.
            GM.PickBtn.SetActive(true);
            GM.JoyStick.SetActive(false);
            anim.SetBool("walk", false);
            anim.SetBool("run", false);
            anim.SetBool("idle", true);

        }
        if (other.gameObject.CompareTag("bath"))
        {

            // The trigger object is destroyed, so this branch runs only once. Bathroom then plays
            // a timed sequence.
            Destroy(other.gameObject);
            GM.JoyStick.SetActive(false);
            anim.SetBool("walk", false);
            anim.SetBool("run", false);
            anim.SetBool("idle",true);
            StartCoroutine(Bathroom());
            // Turns on the second child of the current level's first child. CheckPoint and race
            // turn on the same object.
            GM.levels[GM.Level-1].transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
        }
        if(other.gameObject.CompareTag("CheckPoint"))
        {
            Destroy(other.gameObject);
            GM.levels[GM.Level - 1].transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
        }
        if (GM.Level == 6)
        {
            // The remove tag is acted on only during level 6.
            if (other.gameObject.CompareTag("remove"))
            {
                Destroy(other.gameObject);
                GM.Info();
            }
        }
        if (other.gameObject.CompareTag("race"))
        {
            // The character copies the trigger's pose before the trigger is destroyed, because the
            // pose is read from it.
            GM.Character.transform.position = other.gameObject.transform.position;
            GM.Character.transform.rotation = other.gameObject.transform.rotation;
            
            Destroy(other.gameObject);
            GM.levels[GM.Level - 1].transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
            GM.levels[GM.Level - 1].transform.GetChild(1).gameObject.SetActive(true);
            GM.levels[GM.Level - 1].transform.GetChild(2).gameObject.SetActive(true);
            GM.raceBtn.SetActive(true);
            GM.JoyStick.SetActive(false);
            GM.RunFastBtn.SetActive(false);
            anim.SetBool("walk", false);
            anim.SetBool("run", false);
            anim.SetBool("idle", true);
        }
        if (other.gameObject.CompareTag("book"))
        {
            GM.PickBtn.SetActive(true);
            temp = other.gameObject;
        }
        if (other.gameObject.CompareTag("Enemy"))
        {
            // Disabling the enemy's collider stops this branch from repeating. The character is
            // then moved to the level's sixth child.
            other.gameObject.GetComponent<BoxCollider>().enabled = false;
            GM.Character.transform.position = GM.levels[GM.Level - 1].transform.GetChild(5).transform.position;
            GM.Character.transform.rotation = GM.levels[GM.Level - 1].transform.GetChild(5).transform.rotation;
            GM.hitButton.SetActive(true);
            GM.JoyStick.SetActive(false);
            anim.SetBool("walk", false);
            anim.SetBool("run", false);
            anim.SetBool("idle", true);
        }
        if(other.gameObject.CompareTag("finishLine"))
        {
            other.gameObject.SetActive(false);
            GM.kidsRace = false;
            // Every level except 6 clears the follow camera's target, which leaves the camera
            // where it is.
            if (GM.Level != 6)
            {
                GM.MainCamera.GetComponent<VehicleCamera>().target = null;
            }
            
            anim.SetBool("walk", false);
            anim.SetBool("run", false);
            GM.JoyStick.SetActive(false);

            transform.position = successPos[GM.Level-1].transform.position;
            transform.rotation = successPos[GM.Level - 1].transform.rotation;

            // On levels 1, 3, 4 and 9 the sit flag is set one second later, and idle is not set.
            // On other levels idle is set at once.
            if (GM.Level == 1 || GM.Level == 3 || GM.Level == 4 || GM.Level == 9)
            {
                StartCoroutine(SitWait());
            }
            else 
            {
                anim.SetBool("idle", true);
            }


            // Win is declared two seconds after finishing, so on sitting levels it follows the sit
            // by one second.
            StartCoroutine(LevelUp());
        }
    }
    private void OnTriggerExit(Collider other)
    {
        // Runs on leaving any trigger, whatever its tag.
        GM.CarButton.SetActive(false);
    }
    IEnumerator RingDelay()
    {
        yield return new WaitForSeconds(0.001f);
    }
    IEnumerator CameraTranslate()
    {
        yield return new WaitForSeconds(2f);
        GM.win = true;
    }
    IEnumerator LevelUp()
    {

        yield return new WaitForSeconds(2f);
        GM.win = true;
    }

    /// <summary>
    /// The sequence takes three seconds in total: wait, fade, move the character to the level's
    /// second child and retarget the camera, then show the wash button.
    /// </summary>
    IEnumerator Bathroom()
    {
        yield return new WaitForSeconds(1f);
        GM.ImageFade();
        yield return new WaitForSeconds(1f);
        GM.Character.transform.position = GM.levels[GM.Level - 1].transform.GetChild(1).transform.position;
        GM.Character.transform.rotation = GM.levels[GM.Level - 1].transform.GetChild(1).transform.rotation;
        GM.MainCamera.GetComponent<VehicleCamera>().target = GM.Character.transform;

        yield return new WaitForSeconds(1f);
        GM.washBtn.SetActive(true);
    }
    IEnumerator SitWait()
    {
        yield return new WaitForSeconds(1f);
        anim.SetBool("sit", true);
    }
}
