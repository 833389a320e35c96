/*
 * Supplies a second stage's effects and building prefabs through the same StageInfo overrides as
 * the sky stage. Awake stores the component as Instance, and OnEnable selects it in
 * BuildingManager and sets the main camera background to bgColor. Each particle method forwards
 * one of ten ParticleSystems to GameManager.BrokenEffect. Every Spawn override places a prefab at
 * x = 0, 16 units above PlayerController.Instance, then hands its Building to
 * BuildingManager.AddBuilding, with level prefabs on the normal spawns and type prefabs on the
 * special ones.
 */
using UnityEngine;

public class StageSteamPunkInfo : StageInfo
{
    /// <summary>
    /// Assigned in Awake; the most recently woken instance replaces any earlier one, and it stays
    /// null before any has woken.
    /// </summary>
    public static StageSteamPunkInfo Instance;

    /// <summary>
    /// Each type tier has two effect systems, typeNN and typeNN_2; the caller picks one by calling
    /// the method with or without the 2 suffix.
    /// </summary>
    [SerializeField] [Header("ParticleSystems")] ParticleSystem type01;
    [SerializeField] ParticleSystem type01_2;
    [SerializeField] ParticleSystem type02;
    [SerializeField] ParticleSystem type02_2;
    [SerializeField] ParticleSystem type03;
    [SerializeField] ParticleSystem type03_2;
    [SerializeField] ParticleSystem level01;
    [SerializeField] ParticleSystem level02;
    [SerializeField] ParticleSystem level03;
    [SerializeField] ParticleSystem boss;

    /// <summary>
    /// Level prefabs feed the normal spawns and type prefabs the special ones; each must carry a
    /// Building component for AddBuilding to receive it.
    /// </summary>
    [Header("buildings")]
    [SerializeField] GameObject level01Src;
    [SerializeField] GameObject level02Src;
    [SerializeField] GameObject level03Src;
    [SerializeField] GameObject type01Src;
    [SerializeField] GameObject type02Src;
    [SerializeField] GameObject type03Src;
    [SerializeField] GameObject bossSrc;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Fires on each enable, so enabling this stage takes over BuildingManager's selection;
    /// BuildingManager.Instance and Camera.main must already exist.
    /// </summary>
    private void OnEnable()
    {
        BuildingManager.Instance.selectStageInfo = this;
        Camera.main.backgroundColor = bgColor;
    }

    /// <summary>
    /// Each non-boss effect defaults to 14 particles unless the caller passes another count.
    /// </summary>
    public void Type01Particle(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(type01, pos, emitCount);
    }
    /// <summary>
    /// Second effect for the type01 kind, with the same 14-particle default.
    /// </summary>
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
    /// The boss effect defaults to 22 particles instead of 14.
    /// </summary>
    public void BossParticle(Vector3 pos, int emitCount = 22)
    {
        GameManager.Instance.BrokenEffect(boss, pos, emitCount);
    }

    /// <summary>
    /// Spawns level01Src; with the player at y = -3 the object is placed at (0, 13, 0), z left at
    /// 0.
    /// </summary>
    public override void SpawnFirstNormal()
    {
        GameObject newObj = Instantiate(level01Src, new Vector3(0, PlayerController.Instance.transform.position.y + 16), Quaternion.identity);
        Building newBuilding = newObj.GetComponent<Building>();
        BuildingManager.Instance.AddBuilding(newBuilding);
    }

    /// <summary>
    /// First special spawn clones type01Src at the same offset above the player.
    /// </summary>
    public override void SpawnFirstSpecial()
    {
        GameObject newObj = Instantiate(type01Src, new Vector3(0, PlayerController.Instance.transform.position.y + 16), Quaternion.identity);
        Building newBuilding = newObj.GetComponent<Building>();
        BuildingManager.Instance.AddBuilding(newBuilding);
    }

    /// <summary>
    /// Second tier pairs level02Src as normal with type02Src as special.
    /// </summary>
    public override void SpawnSecondNormal()
    {
        GameObject newObj = Instantiate(level02Src, new Vector3(0, PlayerController.Instance.transform.position.y + 16), Quaternion.identity);
        Building newBuilding = newObj.GetComponent<Building>();
        BuildingManager.Instance.AddBuilding(newBuilding);
    }

    public override void SpawnSecondSpecial()
    {
        GameObject newObj = Instantiate(type02Src, new Vector3(0, PlayerController.Instance.transform.position.y + 16), Quaternion.identity);
        Building newBuilding = newObj.GetComponent<Building>();
        BuildingManager.Instance.AddBuilding(newBuilding);
    }

    /// <summary>
    /// Third tier pairs level03Src as normal with type03Src as special.
    /// </summary>
    public override void SpawnThirdNormal()
    {
        GameObject newObj = Instantiate(level03Src, new Vector3(0, PlayerController.Instance.transform.position.y + 16), Quaternion.identity);
        Building newBuilding = newObj.GetComponent<Building>();
        BuildingManager.Instance.AddBuilding(newBuilding);
    }

    public override void SpawnThirdSpecial()
    {
        GameObject newObj = Instantiate(type03Src, new Vector3(0, PlayerController.Instance.transform.position.y + 16), Quaternion.identity);
        Building newBuilding = newObj.GetComponent<Building>();
        BuildingManager.Instance.AddBuilding(newBuilding);
    }

    /// <summary>
    /// The boss uses the same placement and registration as every other spawn here.
    /// </summary>
    public override void SpawnBoss()
    {
        GameObject newObj = Instantiate(bossSrc, new Vector3(0, PlayerController.Instance.transform.position.y + 16), Quaternion.identity);
        Building newBuilding = newObj.GetComponent<Building>();
        BuildingManager.Instance.AddBuilding(newBuilding);
    }
}
