/*
 * Loads the login scene with a Firebase database written to a temporary JSON file, which the
 * FIREBASE_DB variable names, and drives it with Program.Run commands. The tests check input field
 * text and whether a NetworkManager object exists, which marks that login went through.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LoginTests
{
    static void Login(string database)
    {
        string path = Path.Combine(Path.GetTempPath(), "game-tests-firebase.json");
        // Deleting first means a null database leaves no file, and File.Delete does not throw when
        // the file is missing.
        File.Delete(path);
        if (database != null)
        {
            File.WriteAllText(path, database);
        }
        Environment.SetEnvironmentVariable("FIREBASE_DB", path);
        Program.Load(0);
    }

    [Fact]
    public void ConfirmAndEnterWorkOnlyInPlayHours()
    {
        Login("{\"bigbabyCode\":\"4321\"}");
        // Outside hours 17 and 22 local time, Name reads "not available" and Code keeps the typed
        // 1.
        bool open = DateTime.Now.Hour == 17 || DateTime.Now.Hour == 22;
        Assert.Equal(open ? "" : "not available", GameObject.Find("Name").GetComponent<InputField>().text);
        Program.Run("type Code 1");
        Program.Run("Return");
        Assert.Equal(open ? "Invalid Code" : "1", GameObject.Find("Code").GetComponent<InputField>().text);
        Program.Run("type Code 4321");
        Program.Run("press Confirm");
        Assert.Equal(open, GameObject.Find("NetworkManager") != null);
    }

    /// <summary>
    /// Both filled databases hold the same code and differ only in their other keys, so the outcome
    /// turns on those keys; with no database nothing loads.
    /// </summary>
    [Theory]
    [InlineData(null, false)]
    [InlineData("{\"zeta\":0,\"yank\":0,\"bigbabyCode\":\"4321\"}", true)]
    [InlineData("{\"alpha\":0,\"beta\":0,\"bigbabyCode\":\"4321\"}", false)]
    public void SecretLoginTakesTheCodeAmongTheFirstTwoKeys(string database, bool loads)
    {
        Login(database);
        Program.Run("type Code 4321");
        Program.Run("press Secret");
        Assert.Equal(loads, GameObject.Find("NetworkManager") != null);
        if (!loads)
        {
            Assert.Equal("Invalid Code", GameObject.Find("Code").GetComponent<InputField>().text);
        }
    }

    [Fact]
    public void TabMovesFocusOneFieldAtATime()
    {
        Login(null);
        Program.Run("type Name Ann");
        Program.Run("Tab");
        Assert.True(GameObject.Find("Email").GetComponent<InputField>().isFocused);
        Program.Run("Tab");
        Assert.True(GameObject.Find("Code").GetComponent<InputField>().isFocused);
    }
}
