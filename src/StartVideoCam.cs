/*
 * Slides this object left at one unit per second and down at a slowing speed, turning it each
 * frame to face child 5 of the current level.
 */
using UnityEngine;

public class StartVideoCam : MonoBehaviour
{
    float speed;
    public GameManager GM;
    void Start()
    {
        speed = 2;
    }

    void Update()
    {
        transform.Translate(Vector3.left * Time.deltaTime);
        transform.Translate(Vector3.down * Time.deltaTime * speed);
        transform.LookAt(GM.levels[GM.Level-1].transform.GetChild(5).transform);
        // Speed falls by 0.5 per second: 2 at start, 0 after four seconds, then negative, so the
        // downward drift turns upward.
        speed = speed - (Time.deltaTime / 2);
    }
}
