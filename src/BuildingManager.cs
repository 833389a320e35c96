using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the theme that spawns now and the obstacles in play.
/// </summary>
public class BuildingManager : MonoBehaviour
{
    public static BuildingManager Instance;

    /// <summary>
    /// Each theme sets itself here when it is enabled.
    /// </summary>
    public StageInfo selectStageInfo;

    public List<Building> buildings = new List<Building>();

    private void Awake()
    {
        Instance = this;
    }

    public void AddBuilding(Building building)
    {
        buildings.Add(building);
    }
}
