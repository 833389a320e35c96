/*
 * Supplies the desert theme in the same way as the other stage themes. Enabling it makes it
 * BuildingManager's selected StageInfo and sets the main camera's background to bgColor. The
 * particle methods forward a serialized ParticleSystem, a position and a burst count to
 * GameManager.BrokenEffect. Each spawn override instantiates one prefab above the player and
 * registers its Building with BuildingManager.
 */
using UnityEngine;

public class StageDesertInfo : StageInfo
{
    /// <summary>
    /// Awake assigns this field, so with more than one instance the last to wake replaces the
    /// others here.
    /// </summary>
    public static StageDesertInfo Instance;
    
    [Header("ParticleSystems")]
    [SerializeField] private ParticleSystem ammo01;
    [SerializeField] private ParticleSystem ammo02;
    [SerializeField] private ParticleSystem cobra01;
    [SerializeField] private ParticleSystem cobra02;
    [SerializeField] private ParticleSystem scorpion01;
    [SerializeField] private ParticleSystem scorpion02;
    [SerializeField] private ParticleSystem cactus01;
    [SerializeField] private ParticleSystem cactus02;
    [SerializeField] private ParticleSystem cactus03;
    [SerializeField] private ParticleSystem boss;

    [Header("buildings")]
    [SerializeField] private GameObject cactus01Src;
    [SerializeField] private GameObject cactus02Src;
    [SerializeField] private GameObject cactus03Src;
    [SerializeField] private GameObject ammoSrc;
    [SerializeField] private GameObject cobraSrc;
    [SerializeField] private GameObject scorpionSrc;
    [SerializeField] private GameObject bossSrc;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// This OnEnable needs BuildingManager.Instance and Camera.main to be non-null, or the first
    /// access throws; it repeats on every enable.
    /// </summary>
    private void OnEnable()
    {
        BuildingManager.Instance.selectStageInfo = this;
        Camera.main.backgroundColor = bgColor;
    }

    /// <summary>
    /// The default burst is 14 particles for every piece except the boss.
    /// </summary>
    public void Ammo01Particle(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(ammo01, pos, emitCount);
    }

    public void Ammo02Particle(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(ammo02, pos, emitCount);
    }

    public void Cobra01Particle(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(cobra01, pos, emitCount);
    }

    public void Cobra02Particle(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(cobra02, pos, emitCount);
    }

    public void Scorpion01Particle(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(scorpion01, pos, emitCount);
    }

    public void Scorpion02Particle(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(scorpion02, pos, emitCount);
    }

    public void Cactus01Particle(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(cactus01, pos, emitCount);
    }

    public void Cactus02Particle(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(cactus02, pos, emitCount);
    }

    public void Cactus03Particle(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(cactus03, pos, emitCount);
    }

    /// <summary>
    /// The boss default is 22 particles; an explicit emitCount overrides it.
    /// </summary>
    public void BossParticle(Vector3 pos, int emitCount = 22)
    {
        GameManager.Instance.BrokenEffect(boss, pos, emitCount);
    }

    /// <summary>
    /// The position is (0, player y + 16, 0) with identity rotation; with the player at y = -3 the
    /// cactus appears at y = 13.
    /// </summary>
    public override void SpawnFirstNormal()
    {
        var o = Instantiate(cactus01Src, new Vector3(0, PlayerController.Instance.transform.position.y + 16, 0), Quaternion.identity);
        var building = o.GetComponent<Building>();

        BuildingManager.Instance.AddBuilding(building);
    }

    /// <summary>
    /// The tiers pair up as cactus01 with ammo, cactus02 with cobra, and cactus03 with scorpion.
    /// </summary>
    public override void SpawnFirstSpecial()
    {
        var o = Instantiate(ammoSrc, new Vector3(0, PlayerController.Instance.transform.position.y + 16, 0), Quaternion.identity);
        var building = o.GetComponent<Building>();

        BuildingManager.Instance.AddBuilding(building);
    }

    public override void SpawnSecondNormal()
    {
        var o = Instantiate(cactus02Src, new Vector3(0, PlayerController.Instance.transform.position.y + 16, 0), Quaternion.identity);
        var building = o.GetComponent<Building>();

        BuildingManager.Instance.AddBuilding(building);
    }

    public override void SpawnSecondSpecial()
    {
        var o = Instantiate(cobraSrc, new Vector3(0, PlayerController.Instance.transform.position.y + 16, 0), Quaternion.identity);
        var building = o.GetComponent<Building>();

        BuildingManager.Instance.AddBuilding(building);
    }

    public override void SpawnThirdNormal()
    {
        var o = Instantiate(cactus03Src, new Vector3(0, PlayerController.Instance.transform.position.y + 16, 0), Quaternion.identity);
        var building = o.GetComponent<Building>();

        BuildingManager.Instance.AddBuilding(building);
    }

    public override void SpawnThirdSpecial()
    {
        var o = Instantiate(scorpionSrc, new Vector3(0, PlayerController.Instance.transform.position.y + 16, 0), Quaternion.identity);
        var building = o.GetComponent<Building>();

        BuildingManager.Instance.AddBuilding(building);
    }

    /// <summary>
    /// Same height offset of 16 as every other spawn here.
    /// </summary>
    public override void SpawnBoss()
    {
        var o = Instantiate(bossSrc, new Vector3(0, PlayerController.Instance.transform.position.y + 16, 0), Quaternion.identity);
        var building = o.GetComponent<Building>();

        BuildingManager.Instance.AddBuilding(building);
    }
}
