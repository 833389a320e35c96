using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static (the Instance fields, the main camera), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays on a scene of its own, built as the example builds it, and switches it off at the end.
/// </summary>
public class SceneTests : IDisposable
{
    readonly Scene scene = new Scene(10);

    public void Dispose()
    {
        scene.camera.SetActive(false);
        scene.managers.SetActive(false);
    }

    /// <summary>
    /// Each theme with its prefab fields in the order of the spawn steps.
    /// </summary>
    public static TheoryData<Type, string[]> Themes => new TheoryData<Type, string[]>
    {
        { typeof(StageForestInfo), new[] { "woodBuildingSrc", "mushroomSrc", "wood2BuildingSrc", "slimeSrc", "wood3BuildingSrc", "flowerSrc", "bossRoseSrc" } },
        { typeof(StageDesertInfo), new[] { "cactus01Src", "ammoSrc", "cactus02Src", "cobraSrc", "cactus03Src", "scorpionSrc", "bossSrc" } },
        { typeof(StageDeepSeatInfo), new[] { "fish01Src", "fuguSrc", "fish02Src", "squidSrc", "fish03Src", "whaleSrc", "bossSrc" } },
        { typeof(StageSkyInfo), new[] { "cloud01Src", "birdSrc", "cloud02Src", "wingSlimeSrc", "cloud03Src", "rocketSrc", "bossSrc" } },
        { typeof(StageSteamPunkInfo), new[] { "level01Src", "type01Src", "level02Src", "type02Src", "level03Src", "type03Src", "bossSrc" } },
        { typeof(StageHellInfo), new[] { "level01Src", "type01Src", "level02Src", "type02Src", "level03Src", "type03Src", "bossSrc" } },
    };

    [Theory, MemberData(nameof(Themes))]
    public void SwitchingAThemeOnSelectsItAgainAfterAnother(Type type, string[] _)
    {
        var theme = Scene.AddTheme(type);
        var other = Scene.AddTheme(type == typeof(StageSkyInfo) ? typeof(StageHellInfo) : typeof(StageSkyInfo));
        theme.bgColor = new Color(0.1f, 0.2f, 0.3f, 1f);
        theme.gameObject.SetActive(true);
        Assert.Same(theme, BuildingManager.Instance.selectStageInfo);
        Assert.Equal(theme.bgColor, Camera.main.backgroundColor);

        theme.gameObject.SetActive(false);
        other.gameObject.SetActive(true);
        Assert.Same(other, BuildingManager.Instance.selectStageInfo);
        Assert.Equal(Color.white, Camera.main.backgroundColor);

        other.gameObject.SetActive(false);
        theme.gameObject.SetActive(true);
        Assert.Same(theme, BuildingManager.Instance.selectStageInfo);
        Assert.Equal(theme.bgColor, Camera.main.backgroundColor);
    }

    [Theory, MemberData(nameof(Themes))]
    public void EachSpawnStepPlacesItsOwnPrefab16AboveThePlayer(Type type, string[] prefabs)
    {
        Scene.AddTheme(type).gameObject.SetActive(true);
        var buildings = BuildingManager.Instance.buildings;
        for (int step = 0; step < Scene.Steps.Length; step++)
        {
            Scene.Steps[step](BuildingManager.Instance.selectStageInfo);
            Assert.Equal(step + 1, buildings.Count);
            Assert.Equal(prefabs[step] + "(Clone)", buildings[step].gameObject.name);
            Assert.Equal(new Vector3(0, 26, 0), buildings[step].transform.position);
        }
    }

    [Fact]
    public void TheBaseStageInfoSpawnsNothing()
    {
        var stageInfo = new GameObject("StageInfo").AddComponent<StageInfo>();
        foreach (var step in Scene.Steps)
            step(stageInfo);
        Assert.Empty(BuildingManager.Instance.buildings);
    }

    [Theory, MemberData(nameof(Themes))]
    public void EachBreakEffectEmitsFromItsOwnSystemAtThePosition(Type type, string[] _)
    {
        var theme = Scene.AddTheme(type);
        var systems = type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(ParticleSystem))
            .ToDictionary(f => f.Name, f => (ParticleSystem)f.GetValue(theme));
        var effects = type.GetMethods().Where(m => m.GetParameters().Select(p => p.ParameterType).SequenceEqual(new[] { typeof(Vector3), typeof(int) })).ToList();
        Assert.NotEmpty(effects);
        ParticleSystem own = null;
        foreach (var effect in effects)
        {
            // WoodParticle2 emits from woodParticle2, Ammo01Particle from ammo01, Type01Particle2 from type01_2.
            var name = char.ToLower(effect.Name[0]) + effect.Name[1..];
            own = systems.GetValueOrDefault(name) ?? systems[name.Replace("Particle2", "_2").Replace("Particle", "")];
            int before = systems.Values.Sum(s => s.particleCount);
            effect.Invoke(theme, new object[] { new Vector3(1, 2, 3), Type.Missing });
            Assert.Equal(effect.GetParameters()[1].DefaultValue, own.particleCount);
            Assert.Equal(before + own.particleCount, systems.Values.Sum(s => s.particleCount));
            Assert.Equal(new Vector3(1, 2, 3), own.transform.position);
        }
        int had = own.particleCount;
        effects[^1].Invoke(theme, new object[] { Vector3.zero, 5 });
        Assert.Equal(had + 5, own.particleCount);
        Assert.Equal(Vector3.zero, own.transform.position);
    }

    static float Roll() => (Camera.main.transform.eulerAngles.z + 180f) % 360f - 180f;

    [Fact]
    public void AVineHitsWhileItsColliderIsOnAndShedsItsLeaves()
    {
        var forest = Scene.AddTheme(typeof(StageForestInfo));
        forest.gameObject.SetActive(true);
        var vine = Scene.AddVine(new Vector3(2, 12, 0), 1.5f);
        vine.transform.rotation = Quaternion.Euler(0, 0, 90);
        var collider = vine.GetComponent<Collider2D>();
        Assert.False(collider.enabled);
        vine.EnableCollider();
        Assert.True(collider.enabled);
        vine.DisableCollider();
        Assert.False(collider.enabled);

        vine.EnableCollider();
        vine.gameObject.SendMessage("OnTriggerEnter2D", scene.player.GetComponent<Collider2D>());
        Assert.Equal(2, UIGameManager.Instance.hp);
        Assert.True(scene.bloodScreen.activeSelf);
        Assert.False(collider.enabled);
        PlayerLoop.Step(0.1f);
        Assert.InRange(Math.Abs(Roll()), 1e-6f, 2.5f);
        PlayerLoop.Step(0.2f);
        Assert.NotEqual(Quaternion.identity, Camera.main.transform.rotation);
        PlayerLoop.Step(0.2f);
        Assert.Equal(Quaternion.identity, Camera.main.transform.rotation);

        // The hit points stop at 0.
        for (int hit = 0; hit < 3; hit++)
            UIGameManager.Instance.HitCharacter();
        Assert.Equal(0, UIGameManager.Instance.hp);

        var leaves = (ParticleSystem)Scene.Field(forest, "vineLeafEffectParticle").GetValue(forest);
        vine.ParticlePlay();
        Assert.Equal(vine.transform.position, leaves.transform.position);
        Assert.Equal(-1f, leaves.transform.forward.x, 4);
        Assert.Equal(0f, leaves.transform.forward.y, 4);
        Assert.Equal(Vector3.one * 0.5f, leaves.transform.localScale);
        Assert.Equal(21, leaves.particleCount);

        vine.transform.parent.localScale = new Vector3(1, 2, 1);
        vine.ParticlePlay();
        Assert.Equal(Vector3.one, leaves.transform.localScale);
        Assert.Equal(42, leaves.particleCount);
    }

    [Fact]
    public void TheShakeAndTheBloodScreenEndAfterTheirTime()
    {
        GameManager.Instance.ShakeRotateCamera(2.5f, 0.4f);
        UIGameManager.Instance.HitBloodScreen();
        for (int frame = 0; frame < 2; frame++)
        {
            PlayerLoop.Step(0.1f);
            Assert.InRange(Math.Abs(Roll()), 1e-6f, 2.5f);
            Assert.True(scene.bloodScreen.activeSelf);
        }
        for (int frame = 0; frame < 4; frame++)
            PlayerLoop.Step(0.1f);
        Assert.Equal(Quaternion.identity, Camera.main.transform.rotation);
        Assert.False(scene.bloodScreen.activeSelf);
    }
}
