using System.IO;
using System.Runtime.CompilerServices;
using DarkTonic.MasterAudio;
using UnityEngine;
using Xunit;

// The engine loop, GameData and the singletons are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The scene's standing objects, and props and bottles loaded as a scene holds them.
/// </summary>
public static class Scene
{
    [ModuleInitializer]
    internal static void Load()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Add<GameSettings>();
        Add<GameManager>();
        Add<MasterAudio>();
    }

    public static T Add<T>(params (string field, object value)[] fields) where T : Component =>
        Engine.Load<T>(new GameObject(typeof(T).Name), fields);

    /// <summary>
    /// A player bottle standing still.
    /// </summary>
    public static BottleControl Bottle(GameObject steam = null)
    {
        var bottle = new GameObject("Bottle") { tag = "Player" };
        Engine.Load<Rigidbody>(bottle).isKinematic = true;
        Engine.Load<Collider>(bottle);
        return Engine.Load<BottleControl>(bottle, ("steam", steam));
    }

    public static T Part<T>(string name = null) where T : Component => Engine.Load<T>(new GameObject(name ?? typeof(T).Name));

    public static void Contact(Component prop, string message, Component other) =>
        prop.gameObject.SendMessage(message, new Collision(other.gameObject));

    public static void Trigger(Component prop, string message, Component other) =>
        prop.gameObject.SendMessage(message, other.GetComponent<Collider>());
}
