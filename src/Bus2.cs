using UnityEngine;

/// <summary>
/// Drives the level 2 bus forward while enabled, then stops and starts the level 2 tutorial.
/// </summary>
public class Bus2 : MonoBehaviour
{
    public GameManager GM;
    float driven;

    void Update()
    {
        transform.Translate(Vector3.forward * Time.deltaTime * 4);
        driven += Time.deltaTime;
        if (driven >= 5)
        {
            enabled = false;
            GM.TutorialTwo();
        }
    }
}
