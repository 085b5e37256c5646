using UnityEngine;

[System.Serializable]
public class myFirstPersonController : MonoBehaviour
{
    /// <summary>
    /// A run starts at forwardSpeedBackup and each car adds 0.3 to forwardSpeed. Nothing sets the
    /// backup, so both start at one value.
    /// </summary>
    public static float forwardSpeed = 10;
    public static float forwardSpeedBackup = 10;
}
