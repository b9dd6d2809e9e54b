using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The tests share the stand-in's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SceneFlowTests
{
    public SceneFlowTests() => SceneManager.LoadScene(0);

    [Fact]
    public void LevelEndGoesThroughTheLoadingScreenToTheNextLevel()
    {
        Action<Scene, LoadSceneMode> loadingScreen = (scene, mode) =>
        {
            if (scene.buildIndex == 8) new GameObject("loading").AddComponent<LoadingScene>();
        };
        SceneManager.sceneLoaded += loadingScreen;
        try
        {
            var scenes = new GameObject("scenes").AddComponent<Scenes>();
            scenes.thisLevel = 3;
            scenes.LoadScene();
            Assert.Equal(8, SceneManager.GetActiveScene().buildIndex);
            Assert.Equal(4, PlayerPrefs.GetInt("gidilecekSahne"));

            Engine.Run(3);
            Assert.Equal(8, SceneManager.GetActiveScene().buildIndex);
            Engine.Frame();
            Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
        }
        finally { SceneManager.sceneLoaded -= loadingScreen; }
    }
}
