/*
 * Supplies the forest theme: enabling it selects it in BuildingManager and sets the camera
 * background from bgColor. Most particle methods forward a serialized ParticleSystem to
 * GameManager.BrokenEffect with a per-piece default count. VineParticle instead drives its system
 * directly, moving, turning and scaling it before emitting. The seven spawn overrides each clone a
 * prefab above the player and pass its Building to BuildingManager.AddBuilding.
 */
using UnityEngine;

/// <summary>
/// Forest theme; like the other themes it picks itself as the spawner in OnEnable, on every
/// enable.
/// </summary>
public class StageForestInfo : StageInfo
{
	/// <summary>
	/// Awake sets this field; if several forest components wake, only the last one stays here.
	/// </summary>
	public static StageForestInfo Instance;

	[Header("ParticleSystems")]
	[SerializeField] private ParticleSystem woodParticle;
	[SerializeField] private ParticleSystem woodParticle2;
	[SerializeField] private ParticleSystem woodParticle3;
	[SerializeField] private ParticleSystem mushroomParticle;
	[SerializeField] private ParticleSystem ironMushroomParticle;
	[SerializeField] private ParticleSystem slimeBigParticle;
	[SerializeField] private ParticleSystem slimeSmallParticle;
	[SerializeField] private ParticleSystem flowerParticle;
	[SerializeField] private ParticleSystem flowerBigParticle;
	[SerializeField] private ParticleSystem flowerBossParticle;
	[SerializeField] private ParticleSystem vineLeafEffectParticle;

	[Header("buildings")]
	[SerializeField] private GameObject woodBuildingSrc;
	[SerializeField] private GameObject wood2BuildingSrc;
	[SerializeField] private GameObject wood3BuildingSrc;
	[SerializeField] private GameObject mushroomSrc;
	[SerializeField] private GameObject slimeSrc;
	[SerializeField] private GameObject flowerSrc;
	[SerializeField] private GameObject bossRoseSrc;

	private void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Every enable makes this theme the spawner again and reapplies its background colour.
	/// </summary>
	private void OnEnable()
	{
		// Requires BuildingManager.Instance to be set before this OnEnable runs, or this line throws.
		BuildingManager.Instance.selectStageInfo = this;
		Camera.main.backgroundColor = bgColor;
	}

	/// <summary>
	/// Default bursts differ per piece: 22 for wood and the boss, 14 for slimes and the big flower,
	/// 8 for the flower, 6 for both mushrooms.
	/// </summary>
	public void WoodParticle(Vector3 pos, int emitCount = 22)
	{
		GameManager.Instance.BrokenEffect(woodParticle, pos, emitCount);
	}

	public void WoodParticle2(Vector3 pos, int emitCount = 22)
	{
		GameManager.Instance.BrokenEffect(woodParticle2, pos, emitCount);
	}

	public void WoodParticle3(Vector3 pos, int emitCount = 22)
	{
		GameManager.Instance.BrokenEffect(woodParticle3, pos, emitCount);
	}

	public void MushroomParticle(Vector3 pos, int emitCount = 6)
	{
		GameManager.Instance.BrokenEffect(mushroomParticle, pos, emitCount);
	}

	public void IronMushroomParticle(Vector3 pos, int emitCount = 6)
	{
		GameManager.Instance.BrokenEffect(ironMushroomParticle, pos, emitCount);
	}

	public void SlimeBigParticle(Vector3 pos, int emitCount = 14)
	{
		GameManager.Instance.BrokenEffect(slimeBigParticle, pos, emitCount);
	}

	public void SlimeSmallParticle(Vector3 pos, int emitCount = 14)
	{
		GameManager.Instance.BrokenEffect(slimeSmallParticle, pos, emitCount);
	}

	public void FlowerParticle(Vector3 pos, int emitCount = 8)
	{
		GameManager.Instance.BrokenEffect(flowerParticle, pos, emitCount);
	}

	public void FlowerBigParticle(Vector3 pos, int emitCount = 14)
	{
		GameManager.Instance.BrokenEffect(flowerBigParticle, pos, emitCount);
	}

	public void FlowerBossParticle(Vector3 pos, int emitCount = 22)
	{
		GameManager.Instance.BrokenEffect(flowerBossParticle, pos, emitCount);
	}

	/// <summary>
	/// The transform is set before Emit so the burst starts from the new pose. The count is always
	/// 21 regardless of scale. The scale applies uniformly; for example, scale = 0.5 gives
	/// localScale (0.5, 0.5, 0.5). Each call overwrites the pose left by the one before.
	/// </summary>
	public void VineParticle(Vector3 pos, Vector3 forward, float scale = 1f)
	{
		vineLeafEffectParticle.transform.position = pos;
		vineLeafEffectParticle.transform.forward = forward;
		vineLeafEffectParticle.transform.localScale = Vector3.one * scale;
		vineLeafEffectParticle.Emit(21);
	}

	/// <summary>
	/// The clone goes to (0, player y + 16, 0) unrotated; a player at y = 10 puts it at y = 26.
	/// </summary>
	public override void SpawnFirstNormal()
	{
		var o = Instantiate(woodBuildingSrc, new Vector3(0, PlayerController.Instance.transform.position.y + 16, 0), Quaternion.identity);
		var building = o.GetComponent<Building>();

		BuildingManager.Instance.AddBuilding(building);
	}

	/// <summary>
	/// The specials come in the order of their prefabs: the mushroom, the slime, then the flower.
	/// </summary>
	public override void SpawnFirstSpecial()
	{
		var o = Instantiate(mushroomSrc, new Vector3(0, PlayerController.Instance.transform.position.y + 16, 0), Quaternion.identity);
		var building = o.GetComponent<Building>();

		BuildingManager.Instance.AddBuilding(building);
	}

	/// <summary>
	/// The normals advance through the three wood prefabs, one per tier.
	/// </summary>
	public override void SpawnSecondNormal()
	{
		var o = Instantiate(wood2BuildingSrc, new Vector3(0, PlayerController.Instance.transform.position.y + 16, 0), Quaternion.identity);
		var building = o.GetComponent<Building>();

		BuildingManager.Instance.AddBuilding(building);
	}

	public override void SpawnSecondSpecial()
	{
		var o = Instantiate(slimeSrc, new Vector3(0, PlayerController.Instance.transform.position.y + 16, 0), Quaternion.identity);
		var building = o.GetComponent<Building>();

		BuildingManager.Instance.AddBuilding(building);
	}

	public override void SpawnThirdNormal()
	{
		var o = Instantiate(wood3BuildingSrc, new Vector3(0, PlayerController.Instance.transform.position.y + 16, 0), Quaternion.identity);
		var building = o.GetComponent<Building>();

		BuildingManager.Instance.AddBuilding(building);
	}

	public override void SpawnThirdSpecial()
	{
		var o = Instantiate(flowerSrc, new Vector3(0, PlayerController.Instance.transform.position.y + 16, 0), Quaternion.identity);
		var building = o.GetComponent<Building>();

		BuildingManager.Instance.AddBuilding(building);
	}

	/// <summary>
	/// Same placement as the other spawns, with the rose boss prefab.
	/// </summary>
	public override void SpawnBoss()
	{
		var o = Instantiate(bossRoseSrc, new Vector3(0, PlayerController.Instance.transform.position.y + 16, 0), Quaternion.identity);
		var building = o.GetComponent<Building>();

		BuildingManager.Instance.AddBuilding(building);
	}
}
