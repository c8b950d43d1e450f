using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean engine in the menu of the start, as a first launch.
/// </summary>
public abstract class SceneTests
{
    protected readonly StringWriter log = new StringWriter();

    protected SceneTests()
    {
        PlayerPrefs.DeleteAll();
        AdMobManager.adMobLoaded = false;
        Time.timeScale = 1;
        Console.SetError(log);
        Program.Start();
    }

    protected static T Get<T>() where T : Component => (T)Program.Active(typeof(T).Name);
}
