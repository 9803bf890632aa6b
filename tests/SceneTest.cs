using System;
using System.IO;
using System.Linq;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads the example's scene afresh, with what it prints captured.
/// </summary>
public abstract class SceneTest
{
    readonly StringWriter output = new StringWriter();

    protected SceneTest()
    {
        Console.SetOut(output);
        Host.realTime = false;
        Host.Load();
    }

    /// <summary>
    /// Runs the example's commands and returns all that was printed since the last run.
    /// </summary>
    protected string Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Host.Run(line);
        }
        string printed = output.ToString();
        output.GetStringBuilder().Clear();
        return printed;
    }

    protected static T Find<T>() where T : Object
    {
        return Object.FindObjectOfType<T>();
    }

    protected static T[] FindAll<T>() where T : Object
    {
        return Object.FindObjectsOfType<T>();
    }
}
