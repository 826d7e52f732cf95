using UnityEngine;

public class CLProgress : MonoBehaviour
{
    /// <summary>
    /// index is the 0-based level just finished, so index + 1 levels are done.
    /// </summary>
    public void updateLevel(string key, int index)
    {
        PlayerPrefs.SetInt(key, index + 1);
    }
}
