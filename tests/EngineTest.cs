using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh engine state and one new DatiDiGioco asset.
public abstract class EngineTest
{
    protected readonly DatiDiGioco dati;

    protected EngineTest()
    {
        Host.Reset();
        dati = ScriptableObject.CreateInstance<DatiDiGioco>();
    }

    protected static string Active => SceneManager.GetActiveScene().name;

    protected static string[] Drawn() => GUI.drawn.Select(d => d.text).ToArray();

    protected static T Add<T>(GameObject go, object fields = null) where T : Component => (T)Add(go, typeof(T), fields);

    // Adds a script as a scene load does: its serialized fields, named by the properties of
    // `fields`, are set before Awake and OnEnable run.
    protected static Component Add(GameObject go, Type type, object fields = null)
    {
        bool active = go.activeSelf;
        go.SetActive(false);
        var c = go.AddComponent(type);
        foreach (var p in fields?.GetType().GetProperties() ?? new PropertyInfo[0])
            type.GetField(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(c, p.GetValue(fields));
        go.SetActive(active);
        return c;
    }

    // Loads a scene whose one object holds the given screen script, handed the asset.
    protected void LoadScreen(string scene, Type screen)
    {
        SceneManager.LoadScene(scene);
        Add(new GameObject(scene), screen, new { dati });
    }

    protected static GameObject Player()
    {
        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<CharacterController>();
        return player;
    }

    protected static void Touch(GameObject target, GameObject other) =>
        target.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());

    protected static UnityEngine.UI.Text NewText() => new GameObject().AddComponent<UnityEngine.UI.Text>();
}
