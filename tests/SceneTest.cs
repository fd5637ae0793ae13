using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene and a 1920 x 1080 screen.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Reset();
        Screen.SetResolution(1920, 1080, false);
        OrientationChecker.isLandscape = true;
    }

    // An inactive object that setup fills, then wakes, as scene loading does.
    protected static GameObject Build(Action<GameObject> setup)
    {
        var gameObject = new GameObject("test");
        gameObject.SetActive(false);
        setup(gameObject);
        gameObject.SetActive(true);
        return gameObject;
    }

    protected static void Frames(int count, float deltaTime = 0.1f)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(deltaTime);
        }
    }

    protected static Mesh MeshOf(params Vector3[] vertices) =>
        new Mesh { vertices = vertices, triangles = Enumerable.Range(0, vertices.Length).ToArray() };

    protected static void Near(Vector3 expected, Vector3 actual) =>
        Assert.True(Vector3.Distance(expected, actual) < 1e-3f, $"expected ({expected.x}, {expected.y}, {expected.z}), got ({actual.x}, {actual.y}, {actual.z})");

    // Runs check on a new scene, again if the minute turned while it ran and it failed.
    protected static void AtSameMinute(Action<DateTime> check)
    {
        while (true)
        {
            var now = DateTime.Now;
            try
            {
                Engine.Reset();
                check(now);
                return;
            }
            catch (Exception) when (DateTime.Now.Minute != now.Minute)
            {
            }
        }
    }
}
