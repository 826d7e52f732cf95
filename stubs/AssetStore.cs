// Stand-ins for the asset-store parts the game uses: VehicleCamera (a follow camera), EasyJoystick
// (the on-screen stick), SWS.splineMove (path movement) and MapMarker (a minimap marker).
using UnityEngine;

/// <summary>
/// Stands behind and above its target and looks at it; Angle lifts it around the target.
/// </summary>
public class VehicleCamera : MonoBehaviour
{
    public Transform target;
    public float distance = 10, height = 2, Angle = 20;

    void LateUpdate()
    {
        if (target == null) return;
        transform.position = target.position + Vector3.up * height + Quaternion.Euler(Angle, target.eulerAngles.y, 0) * Vector3.back * distance;
        transform.LookAt(target);
    }
}

public class EasyJoystick : MonoBehaviour
{
    public Vector2 speed;
}

public class MapMarker : MonoBehaviour
{
    public bool isActive = true;
}

namespace SWS
{
    /// <summary>
    /// Only switched on by the game; no path is followed here.
    /// </summary>
    public class splineMove : MonoBehaviour { }
}
