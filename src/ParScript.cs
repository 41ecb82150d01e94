using UnityEngine;

/// <summary>
/// The hole's number and par, set in each hole's scene.
/// </summary>
public class ParScript : MonoBehaviour
{
    public int holeNumber;
    public int par;

    public int getPar()
    {
        return par;
    }
}
