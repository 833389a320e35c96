/*
 * Holds one stage's breakage effects and building prefabs, and acts for that stage when buildings
 * spawn or break. Awake publishes the component as the static Instance, and OnEnable makes it
 * BuildingManager's selected stage and paints the main camera's background with the inherited
 * bgColor. Each particle method hands one ParticleSystem to GameManager.BrokenEffect with a
 * position and emit count. Each Spawn override clones one prefab 16 units above the player at x =
 * 0 and registers its Building, so the PlayerController, BuildingManager and GameManager instances
 * must exist first.
 */
using UnityEngine;

public class StageSkyInfo : StageInfo
{
    /// <summary>
    /// Set in Awake, so it is null until this component has woken; a later instance overwrites it.
    /// </summary>
    public static StageSkyInfo Instance;

    /// <summary>
    /// Effects passed to GameManager.BrokenEffect by the matching particle methods below.
    /// </summary>
    [Header("ParticleSystems")]
    [SerializeField] ParticleSystem bird01;
    [SerializeField] ParticleSystem bird02;
    [SerializeField] ParticleSystem wingSlime01;
    [SerializeField] ParticleSystem wingSlime02;
    [SerializeField] ParticleSystem rocket01;
    [SerializeField] ParticleSystem rocket02;
    [SerializeField] ParticleSystem cloud01;
    [SerializeField] ParticleSystem cloud02;
    [SerializeField] ParticleSystem cloud03;
    [SerializeField] ParticleSystem boss;

    /// <summary>
    /// Prefabs cloned by the Spawn overrides; each needs a Building component, because
    /// GetComponent&lt;Building&gt; on it is what AddBuilding receives.
    /// </summary>
    [Header("buildings")]
    [SerializeField] GameObject cloud01Src;
    [SerializeField] GameObject cloud02Src;
    [SerializeField] GameObject cloud03Src;
    [SerializeField] GameObject birdSrc;
    [SerializeField] GameObject wingSlimeSrc;
    [SerializeField] GameObject rocketSrc;
    [SerializeField] GameObject bossSrc;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Runs on every enable, so re-enabling this stage switches BuildingManager and the camera
    /// colour back to it; BuildingManager.Instance and Camera.main must be set by then.
    /// </summary>
    private void OnEnable()
    {
        BuildingManager.Instance.selectStageInfo = this;
        Camera.main.backgroundColor = bgColor;
    }

    /// <summary>
    /// The non-boss particle methods default to 14 particles; callers may pass another count.
    /// </summary>
    public void Bird01Particle(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(bird01, pos, emitCount);
    }
    public void Bird02Particle(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(bird02, pos, emitCount);
    }
    public void WingSlime01Particle(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(wingSlime01, pos, emitCount);
    }
    public void WingSlime02Particle(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(wingSlime02, pos, emitCount);
    }
    public void Rocket01Particle(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(rocket01, pos, emitCount);
    }
    public void Rocket02Particle(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(rocket02, pos, emitCount);
    }
    public void Cloud01Particle(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(cloud01, pos, emitCount);
    }
    public void Cloud02Particle(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(cloud02, pos, emitCount);
    }
    public void Cloud03Particle(Vector3 pos, int emitCount = 14)
    {
        GameManager.Instance.BrokenEffect(cloud03, pos, emitCount);
    }
    /// <summary>
    /// Boss breakage defaults to 22 particles, 8 more than the others.
    /// </summary>
    public void BossParticle(Vector3 pos, int emitCount = 22)
    {
        GameManager.Instance.BrokenEffect(boss, pos, emitCount);
    }

    /// <summary>
    /// Normal tier one clones cloud01Src; with the player at y = 5 it appears at (0, 21, 0), since
    /// the two-argument Vector3 leaves z at 0.
    /// </summary>
    public override void SpawnFirstNormal()
    {
        GameObject newObj = Instantiate(cloud01Src, new Vector3(0, PlayerController.Instance.transform.position.y + 16), Quaternion.identity);
        Building newBuilding = newObj.GetComponent<Building>();
        BuildingManager.Instance.AddBuilding(newBuilding);
    }

    /// <summary>
    /// Special tier one uses the bird prefab, placed the same way as the normal spawns.
    /// </summary>
    public override void SpawnFirstSpecial()
    {
        GameObject newObj = Instantiate(birdSrc, new Vector3(0, PlayerController.Instance.transform.position.y + 16), Quaternion.identity);
        Building newBuilding = newObj.GetComponent<Building>();
        BuildingManager.Instance.AddBuilding(newBuilding);
    }

    /// <summary>
    /// Tier two pairs the cloud02 prefab as normal with the wing slime as special.
    /// </summary>
    public override void SpawnSecondNormal()
    {
        GameObject newObj = Instantiate(cloud02Src, new Vector3(0, PlayerController.Instance.transform.position.y + 16), Quaternion.identity);
        Building newBuilding = newObj.GetComponent<Building>();
        BuildingManager.Instance.AddBuilding(newBuilding);
    }

    public override void SpawnSecondSpecial()
    {
        GameObject newObj = Instantiate(wingSlimeSrc, new Vector3(0, PlayerController.Instance.transform.position.y + 16), Quaternion.identity);
        Building newBuilding = newObj.GetComponent<Building>();
        BuildingManager.Instance.AddBuilding(newBuilding);
    }

    /// <summary>
    /// Tier three pairs the cloud03 prefab as normal with the rocket as special.
    /// </summary>
    public override void SpawnThirdNormal()
    {
        GameObject newObj = Instantiate(cloud03Src, new Vector3(0, PlayerController.Instance.transform.position.y + 16), Quaternion.identity);
        Building newBuilding = newObj.GetComponent<Building>();
        BuildingManager.Instance.AddBuilding(newBuilding);
    }

    public override void SpawnThirdSpecial()
    {
        GameObject newObj = Instantiate(rocketSrc, new Vector3(0, PlayerController.Instance.transform.position.y + 16), Quaternion.identity);
        Building newBuilding = newObj.GetComponent<Building>();
        BuildingManager.Instance.AddBuilding(newBuilding);
    }

    /// <summary>
    /// The boss prefab goes through the same path: 16 above the player, then AddBuilding.
    /// </summary>
    public override void SpawnBoss()
    {
        GameObject newObj = Instantiate(bossSrc, new Vector3(0, PlayerController.Instance.transform.position.y + 16), Quaternion.identity);
        Building newBuilding = newObj.GetComponent<Building>();
        BuildingManager.Instance.AddBuilding(newBuilding);
    }
}
