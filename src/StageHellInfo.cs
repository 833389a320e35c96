/*
 * Supplies the hell theme: when enabled it becomes BuildingManager's selected StageInfo and sets
 * the camera background to bgColor. Particle methods hand one serialized ParticleSystem, a
 * position and a count to GameManager.BrokenEffect. Spawn overrides clone a prefab 16 units above
 * the player and register its Building with BuildingManager.
 */
using UnityEngine;

public class StageHellInfo : StageInfo
{
    /// <summary>
    /// Set in Awake; the last instance to wake is the one kept.
    /// </summary>
    public static StageHellInfo Instance;
    
    [Header("ParticleSystems")]
    [SerializeField] private ParticleSystem type01;
    [SerializeField] private ParticleSystem type01_2;
    [SerializeField] private ParticleSystem type02;
    [SerializeField] private ParticleSystem type02_2;
    [SerializeField] private ParticleSystem type03;
    [SerializeField] private ParticleSystem type03_2;
    [SerializeField] private ParticleSystem level01;
    [SerializeField] private ParticleSystem level02;
    [SerializeField] private ParticleSystem level03;

    [Header("buildings")]
    [SerializeField] private GameObject level01Src;
    [SerializeField] private GameObject level02Src;
    [SerializeField] private GameObject level03Src;
    [SerializeField] private GameObject type01Src;
    [SerializeField] private GameObject type02Src;
    [SerializeField] private GameObject type03Src;
    [SerializeField] private GameObject bossSrc;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Needs BuildingManager.Instance and Camera.main set beforehand; runs again on each enable.
    /// </summary>
    private void OnEnable()
    {
        BuildingManager.Instance.selectStageInfo = this;
        Camera.main.backgroundColor = bgColor;
    }

    /// <summary>
    /// Every method here defaults to a 14-particle burst.
    /// </summary>
    public void Type01Particle(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(type01, pos, emitCount);
    }

    public void Type01Particle2(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(type01_2, pos, emitCount);
    }

    public void Type02Particle(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(type02, pos, emitCount);
    }

    public void Type02Particle2(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(type02_2, pos, emitCount);
    }

    public void Type03Particle(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(type03, pos, emitCount);
    }

    public void Type03Particle2(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(type03_2, pos, emitCount);
    }

    public void Level01Particle(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(level01, pos, emitCount);
    }

    public void Level02Particle(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(level02, pos, emitCount);
    }

    public void Level03Particle(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(level03, pos, emitCount);
    }

    /// <summary>
    /// Spawns at (0, player y + 16, 0) with identity rotation; a player at y = 0 gives y = 16. A
    /// prefab without a Building component passes null to AddBuilding.
    /// </summary>
    public override void SpawnFirstNormal()
    {
        var o = Instantiate(level01Src, new Vector3(0, PlayerController.Instance.transform.position.y + 16, 0), Quaternion.identity);
        var building = o.GetComponent<Building>();

        BuildingManager.Instance.AddBuilding(building);
    }

    public override void SpawnFirstSpecial()
    {
        var o = Instantiate(type01Src, new Vector3(0, PlayerController.Instance.transform.position.y + 16, 0), Quaternion.identity);
        var building = o.GetComponent<Building>();

        BuildingManager.Instance.AddBuilding(building);
    }

    public override void SpawnSecondNormal()
    {
        var o = Instantiate(level02Src, new Vector3(0, PlayerController.Instance.transform.position.y + 16, 0), Quaternion.identity);
        var building = o.GetComponent<Building>();

        BuildingManager.Instance.AddBuilding(building);
    }

    public override void SpawnSecondSpecial()
    {
        var o = Instantiate(type02Src, new Vector3(0, PlayerController.Instance.transform.position.y + 16, 0), Quaternion.identity);
        var building = o.GetComponent<Building>();

        BuildingManager.Instance.AddBuilding(building);
    }

    public override void SpawnThirdNormal()
    {
        var o = Instantiate(level03Src, new Vector3(0, PlayerController.Instance.transform.position.y + 16, 0), Quaternion.identity);
        var building = o.GetComponent<Building>();

        BuildingManager.Instance.AddBuilding(building);
    }

    public override void SpawnThirdSpecial()
    {
        var o = Instantiate(type03Src, new Vector3(0, PlayerController.Instance.transform.position.y + 16, 0), Quaternion.identity);
        var building = o.GetComponent<Building>();

        BuildingManager.Instance.AddBuilding(building);
    }

    /// <summary>
    /// Uses the same placement as the tiered spawns above.
    /// </summary>
    public override void SpawnBoss()
    {
        var o = Instantiate(bossSrc, new Vector3(0, PlayerController.Instance.transform.position.y + 16, 0), Quaternion.identity);
        var building = o.GetComponent<Building>();

        BuildingManager.Instance.AddBuilding(building);
    }
}
