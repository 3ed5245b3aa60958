using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the example's scene in a fresh save folder and runs its first frame.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected string folder = Path.Combine(Path.GetTempPath(), "rpg-" + Guid.NewGuid());

    protected GameObject Player { get { return GameObject.FindGameObjectWithTag("Player"); } }

    protected void Load(string scene = "City")
    {
        Host.Clear();
        GameManager.Instance.Reset();
        // Reset 不改 isAllHide，上一个测试留下的面板不算
        GameManager.Instance.isAllHide = true;
        Directory.CreateDirectory(folder);
        Application.streamingAssetsPath = folder;
        SceneManager.LoadScene(scene);
        GameScene.Build();
        Host.RunFrame();
    }

    /// <summary>
    /// Runs a frame with the given input: key names are released, "+Key" held, "Axis=v" set,
    /// "Mouse0" pressed, "touch:NAME" touched.
    /// </summary>
    protected void Frame(params string[] words)
    {
        foreach (string word in words)
        {
            if (word.StartsWith("touch:")) Host.Touch(Player, GameScene.Find(word.Substring(6)));
            else if (word.Contains("=")) Input.SetAxis(word.Split('=')[0], float.Parse(word.Split('=')[1]));
            else if (word == "Mouse0") Input.SetMouseButtonDown(0);
            else if (word.StartsWith("+")) Input.SetKey(Enum.Parse<KeyCode>(word.Substring(1)));
            else Input.SetKeyUp(Enum.Parse<KeyCode>(word));
        }
        Host.RunFrame();
    }

    protected static string Text(string path)
    {
        return GameScene.Find(path).GetComponent<UILabel>().text;
    }

    protected static bool Shown(string path)
    {
        return GameScene.Find(path).activeSelf;
    }

    public void Dispose()
    {
        Host.Clear();
        GameManager.Instance.Reset();
        if (Directory.Exists(folder)) Directory.Delete(folder, true);
    }
}
