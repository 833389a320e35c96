// Plays the engine's part for the scripts in src/, on the plain stand-in of the engine in
// stubs/UnityEngine: it builds the scene that a scene file would hold, fills the serialized fields,
// switches the themes as a change of level would, delivers the physics' trigger and runs the frames.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The scene: the main camera, the managers, the player and the theme objects.
/// </summary>
public class Scene
{
    public readonly GameObject camera = new GameObject("Main Camera");
    public readonly GameObject managers = new GameObject("Managers");
    public readonly GameObject bloodScreen = new GameObject("BloodScreen");
    public readonly GameObject player = new GameObject("Player");

    /// <summary>
    /// The seven spawn steps, in the order of the levels.
    /// </summary>
    public static readonly Action<StageInfo>[] Steps =
    {
        s => s.SpawnFirstNormal(), s => s.SpawnFirstSpecial(), s => s.SpawnSecondNormal(), s => s.SpawnSecondSpecial(),
        s => s.SpawnThirdNormal(), s => s.SpawnThirdSpecial(), s => s.SpawnBoss(),
    };

    public Scene(float playerY)
    {
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        bloodScreen.SetActive(false);
        managers.AddComponent<BuildingManager>();
        managers.AddComponent<GameManager>();
        Field(managers.AddComponent<UIGameManager>(), "bloodScreen").SetValue(UIGameManager.Instance, bloodScreen);
        player.transform.position = new Vector3(0, playerY);
        player.AddComponent<PlayerController>();
        player.AddComponent<Collider2D>();
    }

    public static FieldInfo Field(object target, string name) =>
        target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

    /// <summary>
    /// A theme's object, switched off while its fields are filled: each prefab with a blank placeholder
    /// carrying a Building, each particle system with an object carrying one.
    /// </summary>
    public static StageInfo AddTheme(Type type)
    {
        var themeObject = new GameObject(type.Name);
        themeObject.SetActive(false);
        var theme = (StageInfo)themeObject.AddComponent(type);
        foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        {
            var placeholder = new GameObject(field.Name);
            if (field.FieldType == typeof(GameObject))
                field.SetValue(theme, placeholder.AddComponent<Building>().gameObject);
            else
                field.SetValue(theme, placeholder.AddComponent<ParticleSystem>());
        }
        return theme;
    }

    /// <summary>
    /// A vine, with its Collider2D as col, under a parent of the given y scale.
    /// </summary>
    public static Vine AddVine(Vector3 position, float parentScaleY)
    {
        var parent = new GameObject("VineParent");
        parent.transform.localScale = new Vector3(1, parentScaleY, 1);
        var vineObject = new GameObject("Vine");
        vineObject.SetActive(false);
        vineObject.transform.SetParent(parent.transform);
        vineObject.transform.position = position;
        var vine = vineObject.AddComponent<Vine>();
        Field(vine, "col").SetValue(vine, vineObject.AddComponent<Collider2D>());
        vineObject.SetActive(true);
        return vine;
    }

    public static Type ThemeType(string name)
    {
        var type = typeof(StageInfo).Assembly.GetType(name);
        return type != null && type.IsSubclassOf(typeof(StageInfo)) ? type : null;
    }
}

static class Program
{
    static int Main(string[] args)
    {
        float playerY = 0;
        string error = args.Length == 0 || !float.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out playerY)
            ? $"playerY is missing or not a number: '{args.FirstOrDefault()}'"
            : args.Length == 1 ? "no theme class is given"
            : args.Skip(1).FirstOrDefault(name => Scene.ThemeType(name) == null) is string bad ? $"'{bad}' is no theme class deriving from StageInfo"
            : null;
        if (error != null)
        {
            Console.WriteLine($"{error}; call: dotnet run --project example -- <playerY> <theme class>... (e.g. 10 StageDesertInfo StageForestInfo)");
            return 1;
        }

        var scene = new Scene(playerY);
        var themes = args.Skip(1).Distinct().ToDictionary(name => name, name => Scene.AddTheme(Scene.ThemeType(name)));
        StageInfo previous = null;
        foreach (var name in args.Skip(1))
        {
            previous?.gameObject.SetActive(false);
            previous = themes[name];
            previous.gameObject.SetActive(true);
            var selected = BuildingManager.Instance.selectStageInfo;
            Console.WriteLine($"{name} on: selected {selected.GetType().Name}, background {Camera.main.backgroundColor}");
            foreach (var step in Scene.Steps)
            {
                step(selected);
                var buildings = BuildingManager.Instance.buildings;
                Console.WriteLine($"  {buildings[^1].gameObject.name} at {buildings[^1].transform.position}, obstacles held: {buildings.Count}");
            }
        }

        if (themes.ContainsKey(nameof(StageForestInfo)))
            PlayVine(scene, playerY);
        return 0;
    }

    /// <summary>
    /// A vine under a parent of y scale 2 hits the player, who touches it twice; then its leaves fall.
    /// </summary>
    static void PlayVine(Scene scene, float playerY)
    {
        var vine = Scene.AddVine(new Vector3(0, playerY + 2), 2);
        var collider = vine.GetComponent<Collider2D>();
        vine.EnableCollider();
        for (int touch = 0; touch < 2; touch++)
            if (collider.enabled)
                vine.gameObject.SendMessage("OnTriggerEnter2D", scene.player.GetComponent<Collider2D>());
        vine.ParticlePlay();
        var leaves = (ParticleSystem)Scene.Field(StageForestInfo.Instance, "vineLeafEffectParticle").GetValue(StageForestInfo.Instance);
        Console.WriteLine($"vine: hit points {UIGameManager.Instance.hp}, blood screen {scene.bloodScreen.activeSelf}; " +
            $"leaves at {leaves.transform.position}, scale {leaves.transform.localScale}, {leaves.particleCount} particles");

        do
        {
            PlayerLoop.Step(0.1f);
            Console.WriteLine($"  frame: camera roll {Camera.main.transform.eulerAngles.z:F2}, blood screen {scene.bloodScreen.activeSelf}");
        } while (Camera.main.transform.eulerAngles.z != 0 || scene.bloodScreen.activeSelf);
    }
}
