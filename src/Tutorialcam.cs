using UnityEngine;

/// <summary>
/// Holds a GameManager reference; nothing else happens here.
/// </summary>
public class Tutorialcam : MonoBehaviour
{
    public GameManager GM;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
}
