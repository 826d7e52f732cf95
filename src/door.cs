/*
 * When a Player-tagged object enters its trigger, plays a door sequence on the animator: inside,
 * then close after two seconds, then idle one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class door : MonoBehaviour
{
    public GameManager GM;
    public Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("Player"))
        {
            print("Hello");
            anim.SetBool("inside", true);
            StartCoroutine(DoorClose());
        }
    }

    /// <summary>
    /// Each close bool is set in the same step as the previous bool is cleared, so only one of
    /// inside and close is true at any time.
    /// </summary>
    IEnumerator DoorClose()
    {
        yield return new WaitForSeconds(2f);
        anim.SetBool("inside", false);
        anim.SetBool("close",true);
        yield return new WaitForSeconds(1f);
        anim.SetBool("close", false);
        anim.SetBool("idle", true);
    }
}
