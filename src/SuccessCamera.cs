using UnityEngine;

/// <summary>
/// Level 2, 6 and 7 cameras drift up and back; others circle the player.
/// </summary>
public class SuccessCamera : MonoBehaviour
{
    public Transform Player;
    public GameManager GM;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (GM.Level == 2 || GM.Level == 6 || GM.Level == 7)
        {
            // Rises at half a unit per second while backing off at one.
            transform.Translate(Vector3.up * Time.deltaTime / 2);
            transform.Translate(Vector3.back * Time.deltaTime);
        }
        else
        {
            // Circles the player at 20 degrees per second, one turn every 18 seconds.
            transform.RotateAround(Player.position, Vector3.up, Time.deltaTime * 20);
        }
    }
}
