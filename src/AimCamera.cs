using UnityEngine;

/// <summary>
/// Ends the flyover: the hole's flyover camera goes off and the aim camera, the one the player turns,
/// comes on.
/// </summary>
public class AimCamera : MonoBehaviour
{
    public Camera flyoverCamera, aimCamera;

    public void switchToAimCamera()
    {
        flyoverCamera.enabled = false;
        aimCamera.enabled = true;
    }
}
