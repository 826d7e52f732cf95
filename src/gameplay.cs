using UnityEngine;

public class gameplay : MonoBehaviour
{
    // Index of the car in use, into GameManager.playerCar.
    public static int count;
}
