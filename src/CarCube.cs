using UnityEngine;

/// <summary>
/// Holds a GameManager reference; its trigger and update hooks do nothing.
/// </summary>
public class CarCube : MonoBehaviour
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
    private void OnTriggerStay(Collider other)
    {
    }
}
