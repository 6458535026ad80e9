using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in's scene is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives a table through the example host, as a user types at it.</summary>
static class Table
{
    public static void Build(string table)
    {
        Assert.True(Host.Build(table));
    }

    public static void Do(params string[] lines)
    {
        foreach (string line in lines)
        {
            Host.Execute(line);
        }
    }

    public static T Get<T>(string path)
    {
        return Host.Find(path).GetComponent<T>();
    }

    public static string Text(string path)
    {
        return Get<Text>(path).text;
    }

    /// <summary>The active children of an object.</summary>
    public static Transform[] Children(string path)
    {
        Transform t = Host.Find(path).transform;
        return Enumerable.Range(0, t.childCount).Select(t.GetChild).Where(c => c.gameObject.activeSelf).ToArray();
    }
}
