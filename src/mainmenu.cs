/*
 * Declares an empty behaviour that MainScene adds to the GameManager object.
 */
using UnityEngine;

public class mainmenu : MonoBehaviour
{
}
