using UnityEngine;

/// <summary>
/// The player; the themes spawn their obstacles 16 units above its position.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public static PlayerController Instance;

    private void Awake()
    {
        Instance = this;
    }
}
