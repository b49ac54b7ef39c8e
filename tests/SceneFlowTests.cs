/*
 * Checks level loading on the host. InitSceneManager moves to its next scene after a short wait,
 * and LoadLevelScript loads its level at once. In both cases only roots marked DontDestroyOnLoad
 * survive, and the old roots are gone after a frame. ImmortalSpawner copies its prefab once,
 * guarded by a static flag. A second Immortals logs an error and leaves the first as Instance.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class SceneFlowTests : SceneTest
{
    [Fact]
    public void LevelsLoadKeepingOnlyDontDestroyOnLoadRoots()
    {
        GameObject init = Obj("Init");
        init.AddComponent<InitSceneManager>().nextSceneName = "Menu";
        GameObject music = Obj("Music");
        music.AddComponent<DontDestroyOnLoad>();
        music.SetActive(true);
        init.SetActive(true);
        // Two frames of 0.05 seconds leave the first scene loaded; the third brings Menu in.
        Frames(2, 0.05f);
        Assert.Equal("", Application.loadedLevelName);
        Frames(1, 0.05f);
        Assert.Equal("Menu", Application.loadedLevelName);
        // Init was not marked DontDestroyOnLoad; the == check uses Unity's destroyed-object
        // comparison.
        Assert.True(init == null);

        GameObject menu = Obj("Menu");
        LoadLevelScript loader = Obj("Play", menu).AddComponent<LoadLevelScript>();
        loader.levelToLoad = "Quiz";
        menu.SetActive(true);
        // The level name changes at once, but the old roots are only destroyed on the next frame,
        // hence Frames(1) before checking menu.
        loader.LoadLevel();
        Assert.Equal("Quiz", Application.loadedLevelName);
        Frames(1);
        Assert.True(menu == null);
        Assert.True(music);
    }

    [Fact]
    public void SpawnersCopyImmortalsOnceAndImmortalsStaysSingle()
    {
        // The flag is static and outlives each test, so it is reset through reflection before a
        // spawner runs.
        typeof(ImmortalSpawner).GetField("immortalsSpawned", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        GameObject prefab = EngineHost.Prefab("Immortals");
        prefab.AddComponent<Immortals>();
        prefab.AddComponent<DontDestroyOnLoad>();
        GameObject first = Obj("Spawner");
        first.AddComponent<ImmortalSpawner>().immortalsPrefab = prefab;
        first.SetActive(true);
        Immortals immortals = Immortals.Instance;
        Assert.Equal("Immortals(Clone)", immortals.name);

        // The spawner in the next level must not copy the prefab again, because the static flag is
        // already set.
        Application.LoadLevel("Next");
        GameObject second = Obj("Spawner");
        second.AddComponent<ImmortalSpawner>().immortalsPrefab = prefab;
        second.SetActive(true);
        Frames(1);
        Assert.True(first == null && second == null);
        Assert.Same(immortals, Immortals.Instance);
        Assert.DoesNotContain("Error", Log);

        // Instantiating the prefab directly skips the spawner and must hit the single-instance
        // check in Immortals.
        Object.Instantiate(prefab);
        Assert.Contains("Error: Just one instance of Immortals may exist!", Log);
        Assert.Same(immortals, Immortals.Instance);
    }
}
