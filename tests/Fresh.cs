using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts clean: PlayerPrefs in a file of its own, the shared statics cleared, time running.
/// </summary>
public abstract class Fresh
{
    protected Fresh()
    {
        PlayerPrefs.path = Path.GetTempFileName();
        foreach (var field in typeof(StaticVariables).GetFields().Where(f => !f.IsLiteral)) field.SetValue(null, Activator.CreateInstance(field.FieldType));
        Time.timeScale = 1;
    }

    protected static bool Shown(string name) => GameObject.Find(name) != null;

    protected static string TextOf(string name) => GameObject.Find(name).GetComponent<UnityEngine.UI.Text>().text;
}
