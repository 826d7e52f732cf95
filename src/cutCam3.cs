using UnityEngine;

public class cutCam3 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Drifts down, left and forward at a quarter unit per second each, in local space.
        transform.Translate(Vector3.down*Time.deltaTime/4);
        transform.Translate(Vector3.left * Time.deltaTime / 4);
        transform.Translate(Vector3.forward * Time.deltaTime / 4);
    }
}
