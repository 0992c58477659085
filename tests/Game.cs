using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game afresh for each test and drives it through the host's commands, as a player does.</summary>
public abstract class Game : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    /// <summary>The game's statics as they are when the program starts.</summary>
    static readonly (FieldInfo, object)[] Initial = typeof(Route).Assembly.GetTypes()
        .Where(t => !t.ContainsGenericParameters)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToArray();

    protected Game()
    {
        foreach (var (field, value) in Initial) field.SetValue(null, value);
        UnityEngine.Random.InitState(7);
        Console.SetOut(output);
        Host.Start();
    }

    public void Dispose() => Console.SetOut(console);

    /// <summary>Runs the commands and returns what they printed.</summary>
    protected string Run(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (var command in commands) Host.Execute(command);
        return output.ToString();
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static bool Shown(string name) => GameObject.Find(name) != null;

    protected static T On<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    protected static Type Script(string name) => typeof(Route).Assembly.GetType(name);

    /// <summary>A static field of one of a board's classes, such as Stone2Map3.routePosition.</summary>
    protected static object Static(string type, string field) => Script(type).GetField(field).GetValue(null);

    protected static string Suffix(int board) => board == 1 ? "" : "Map" + board;

    protected static int Position(int board, int player) => (int)Static("Stone" + player + Suffix(board), "routePosition");

    /// <summary>Sets a token's WarpPos, the number of squares its cheat key moves it.</summary>
    protected static void Warp(int player, int squares)
    {
        var token = GameObject.Find("Stone" + player).GetComponent<MonoBehaviour>();
        token.GetType().GetField("WarpPos").SetValue(token, squares);
    }

    protected void Board(int board)
    {
        Run("load " + Scenes.BoardScene(board), "click StartStoryBT");
    }

    /// <summary>Plays turns until done: player one throws with Space, or warps with Backslash, at the start of each of its
    /// turns, and the given opponent warps with G at the start of each of its turns.</summary>
    protected string Play(Func<bool> done, string playerOneKey, int warpingOpponent = 0)
    {
        var printed = "";
        var warped = false;
        var turn = typeof(TurnManager);
        for (var i = 0; i < 4000 && !done(); i++)
        {
            var opponentsTurn = warpingOpponent > 0 && (bool)turn.GetField("P" + warpingOpponent).GetValue(null);
            if (TurnManager.P1 && GameObject.Find("Cube").transform.position.y > 100) printed += Run("key " + playerOneKey);
            else if (opponentsTurn && !warped) printed += Run("key G");
            else printed += Run("wait 0.25");
            warped = opponentsTurn;
        }
        return printed;
    }
}

static class Vectors
{
    public static float magnitude(this Vector3 v) => (float)System.Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
}
