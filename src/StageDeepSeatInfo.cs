/*
 * Supplies the deep-sea theme: when enabled it becomes BuildingManager's selected StageInfo and
 * tints the main camera with the inherited bgColor. Each particle method passes one serialized
 * ParticleSystem, a position and a burst count to GameManager.BrokenEffect. Each of the seven
 * spawn overrides clones one serialized prefab above the player and hands its Building component
 * to BuildingManager.AddBuilding. BuildingManager.Instance and Camera.main must exist before
 * OnEnable runs.
 */
using UnityEngine;

public class StageDeepSeatInfo : StageInfo
{
    /// <summary>
    /// Assigned in Awake, so if several of these components exist, the one whose Awake runs last is
    /// the one held here.
    /// </summary>
    public static StageDeepSeatInfo Instance;

    [Header("ParticleSystems")]
    [SerializeField] private ParticleSystem fugu01;
    [SerializeField] private ParticleSystem fugu02;
    [SerializeField] private ParticleSystem fish01;
    [SerializeField] private ParticleSystem fish02;
    [SerializeField] private ParticleSystem fish03;
    [SerializeField] private ParticleSystem whale01;
    [SerializeField] private ParticleSystem whale02;
    [SerializeField] private ParticleSystem squid01;
    [SerializeField] private ParticleSystem squid02;
    [SerializeField] private ParticleSystem boss;

    [Header("buildings")]
    [SerializeField] private GameObject fish01Src;
    [SerializeField] private GameObject fish02Src;
    [SerializeField] private GameObject fish03Src;
    [SerializeField] private GameObject fuguSrc;
    [SerializeField] private GameObject squidSrc;
    [SerializeField] private GameObject whaleSrc;
    [SerializeField] private GameObject bossSrc;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Runs on every enable, not only the first, so re-enabling this object makes it the selected
    /// stage again and reapplies its colour.
    /// </summary>
    private void OnEnable()
    {
        BuildingManager.Instance.selectStageInfo = this;
        Camera.main.backgroundColor = bgColor;
    }

    /// <summary>
    /// Ordinary pieces burst 14 particles by default; callers may pass any count.
    /// </summary>
    public void Fugu01Particle(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(fugu01, pos, emitCount);
    }

    public void Fugu02Particle(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(fugu02, pos, emitCount);
    }

    public void Fish01Particle(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(fish01, pos, emitCount);
    }

    public void Fish02Particle(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(fish02, pos, emitCount);
    }

    public void Fish03Particle(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(fish03, pos, emitCount);
    }

    public void Whale01Particle(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(whale01, pos, emitCount);
    }

    public void Whale02Particle(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(whale02, pos, emitCount);
    }

    public void Squid01Particle(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(squid01, pos, emitCount);
    }

    public void Squid02Particle(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(squid02, pos, emitCount);
    }

    /// <summary>
    /// The boss burst defaults to 22, larger than the 14 used by the other pieces.
    /// </summary>
    public void BossParticle(Vector3 pos, int emitCount = 22)
    {
        GameManager.Instance.BrokenEffect(boss, pos, emitCount);
    }

    /// <summary>
    /// Places the clone at x = 0, z = 0, 16 units above the player's current height, with no
    /// rotation; a player at y = 5 gets the piece at y = 21.
    /// </summary>
    public override void SpawnFirstNormal()
    {
        var o = Instantiate(fish01Src, new Vector3(0, PlayerController.Instance.transform.position.y + 16, 0), Quaternion.identity);
        var building = o.GetComponent<Building>();

        BuildingManager.Instance.AddBuilding(building);
    }

    /// <summary>
    /// Specials pair with normals by tier: fugu with fish01, squid with fish02, whale with fish03.
    /// </summary>
    public override void SpawnFirstSpecial()
    {
        var o = Instantiate(fuguSrc, new Vector3(0, PlayerController.Instance.transform.position.y + 16, 0), Quaternion.identity);
        var building = o.GetComponent<Building>();

        BuildingManager.Instance.AddBuilding(building);
    }

    public override void SpawnSecondNormal()
    {
        var o = Instantiate(fish02Src, new Vector3(0, PlayerController.Instance.transform.position.y + 16, 0), Quaternion.identity);
        var building = o.GetComponent<Building>();

        BuildingManager.Instance.AddBuilding(building);
    }

    public override void SpawnSecondSpecial()
    {
        var o = Instantiate(squidSrc, new Vector3(0, PlayerController.Instance.transform.position.y + 16, 0), Quaternion.identity);
        var building = o.GetComponent<Building>();

        BuildingManager.Instance.AddBuilding(building);
    }

    public override void SpawnThirdNormal()
    {
        var o = Instantiate(fish03Src, new Vector3(0, PlayerController.Instance.transform.position.y + 16, 0), Quaternion.identity);
        var building = o.GetComponent<Building>();

        BuildingManager.Instance.AddBuilding(building);
    }

    public override void SpawnThirdSpecial()
    {
        var o = Instantiate(whaleSrc, new Vector3(0, PlayerController.Instance.transform.position.y + 16, 0), Quaternion.identity);
        var building = o.GetComponent<Building>();

        BuildingManager.Instance.AddBuilding(building);
    }

    /// <summary>
    /// Uses the same placement as the other spawns; only the prefab differs.
    /// </summary>
    public override void SpawnBoss()
    {
        var o = Instantiate(bossSrc, new Vector3(0, PlayerController.Instance.transform.position.y + 16, 0), Quaternion.identity);
        var building = o.GetComponent<Building>();

        BuildingManager.Instance.AddBuilding(building);
    }
}
