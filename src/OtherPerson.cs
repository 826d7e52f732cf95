/*
 * Moves this object toward the GameManager's character each frame and turns it to face the
 * character, until it is within 3 units, where it switches the animator to idle.
 */
using UnityEngine;

public class OtherPerson : MonoBehaviour
{
    private float distance;
    public GameManager GM;
    public Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        distance = Vector3.Distance(transform.position, GM.Character.transform.position);
        if(distance > 3)
        {
            // It moves before turning, so each step follows the previous frame's heading. Animator
            // bools idle and run are always set as an opposite pair.
            transform.Translate(Vector3.forward * Time.deltaTime * 5);
            transform.LookAt(GM.Character.transform);
            run();

        }
        else
        {
            idle();
        }
    }

    void run()
    {
        anim.SetBool("idle", false);
        anim.SetBool("run", true);
    }

    void idle()
    {
        anim.SetBool("idle", true);
        anim.SetBool("run", false);
    }
}
