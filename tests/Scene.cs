using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scene is static, as in Unity: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs host commands as the example does and gives back what they printed.
public static class Scene
{
    public static string Run(string commands)
    {
        StringWriter output = new StringWriter();
        Host.Run(new StringReader(commands), output);
        return output.ToString();
    }

    public static bool Drew(string kind, string text)
    {
        return StandIn.Drawn.Any(d => d.Kind == kind && d.Text == text);
    }

    public static T Script<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    // A file of its own for saved preferences or the store, beside the test run.
    public static string TempFile(string name, string copyOf = null)
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + "-" + name);
        if (copyOf != null)
            File.Copy(copyOf, path);
        return path;
    }
}
