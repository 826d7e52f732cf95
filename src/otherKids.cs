/*
 * Animates a racing kid using a race flag on the shared game manager. While the flag is set it
 * runs forward. When it touches the finish line it clears the flag, which stops every kid that
 * reads it, sets the manager's damage flag and puts the player's Person animator into idle.
 */
using UnityEngine;

public class otherKids : MonoBehaviour
{
    public GameManager GM;
    public Animator anim;

    void Start()
    {

    }

    void Update()
    {
        if (GM.kidsRace)
        {
            // Translate works in local space here, so the kid moves three units per second along
            // its own forward axis.
            transform.Translate(Vector3.forward * Time.deltaTime * 3);
            anim.SetBool("run", true);
        }
        else
        {
            anim.SetBool("run", false);
            anim.SetBool("idle", true);
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("finishLine"))
        {
            // Clearing this shared flag stops every otherKids instance on its next Update, not
            // only the one that touched the line.
            GM.kidsRace = false;
            GM.damage = true;

            anim.SetBool("run", false);
            anim.SetBool("idle", true);

            GM.Character.GetComponent<Person>().anim.SetBool("run", false);
            GM.Character.GetComponent<Person>().anim.SetBool("walk", false);
            GM.Character.GetComponent<Person>().anim.SetBool("idle", true);

        }
    }

}
