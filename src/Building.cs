using UnityEngine;

/// <summary>
/// Sits on every obstacle prefab; the themes' spawns hand it to BuildingManager.
/// </summary>
public class Building : MonoBehaviour
{
}
