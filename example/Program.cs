/*
 * Main builds the scene, runs one frame, then reads standard input line by line. Each word of a
 * line is turned by Apply into an input, a message or a touch, and the whole line is run for one
 * or more frames. After each line, Snapshot compares the scene with the state it stored last time
 * and prints only the differences: objects shown, hidden, new or gone; changed labels, sliders and
 * materials; new HUD texts; sprite flashes; hero movement and cursor visibility.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The host's part: builds the scene, then runs one frame for each line of standard input and
/// prints what changed on screen.
/// </summary>
public static class Program
{
    /// <summary>
    /// These fields hold the state from the previous Snapshot; each call compares against them and
    /// then replaces them.
    /// </summary>
    static Dictionary<GameObject, bool> shown = new Dictionary<GameObject, bool>();
    static Dictionary<UILabel, string> texts = new Dictionary<UILabel, string>();
    static Dictionary<UISlider, float> values = new Dictionary<UISlider, float>();
    static Dictionary<HUDText, int> huds = new Dictionary<HUDText, int>();
    static Dictionary<UISprite, float> alphas = new Dictionary<UISprite, float>();
    static Dictionary<MeshRenderer, string> materials = new Dictionary<MeshRenderer, string>();
    static Vector3 heroPosition;
    static bool cursor;

    public static void Main(string[] args)
    {
        // The first argument names the scene to load; with no arguments the scene is "City".
        string scene = args.Length > 0 ? args[0] : "City";
        Application.streamingAssetsPath = Path.Combine(Directory.GetCurrentDirectory(), "StreamingAssets");
        Directory.CreateDirectory(Application.streamingAssetsPath);
        SceneManager.LoadScene(scene);
        GameScene.Build();
        // One frame runs before the hero's position is read and the first snapshot is taken.
        Host.RunFrame();
        heroPosition = GameObject.FindGameObjectWithTag("Player").transform.position;
        Console.WriteLine("Scene " + scene + " ready, hero at " + heroPosition);
        Snapshot();

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // A word "*N" repeats the line's other words and a frame N times. Example: "+W *10"
            // presses W and runs a frame, ten times. With several such words the last one wins.
            // "*0" runs no frame, and a "*" word that is not followed by a number stays in the
            // list and is reported as an unknown key.
            int times = 1;
            List<string> words = new List<string>(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            words.RemoveAll(w => w.StartsWith("*") && int.TryParse(w.Substring(1), out times));
            for (int i = 0; i < times; i++)
            {
                foreach (string word in words) Apply(word);
                Host.RunFrame();
            }
            // The line is echoed only after all its frames have run, so the output after it
            // describes the state at the end of the line.
            Console.WriteLine("> " + line);
            Snapshot();
        }
    }

    static void Apply(string word)
    {
        // Word forms: "verb:path" sends to an object, "mouse=x,y" moves the mouse, "Axis=value"
        // sets an axis, "Mouse0" presses the left button, "+Key" holds a key and a bare "Key"
        // releases it.
        int colon = word.IndexOf(':');
        int equals = word.IndexOf('=');
        if (colon > 0)
        {
            string what = word.Substring(0, colon);
            GameObject target = GameScene.Find(word.Substring(colon + 1));
            // An unknown verb with a valid path does nothing and prints nothing.
            if (target == null) Console.WriteLine("no object " + word.Substring(colon + 1));
            else if (what == "touch") Host.Touch(GameObject.FindGameObjectWithTag("Player"), target);
            else if (what == "click") target.SendMessage("OnClick");
            else if (what == "hover") target.SendMessage("OnHoverOver");
            else if (what == "out") target.SendMessage("OnHoverOut");
        }
        else if (word.StartsWith("mouse="))
        {
            string[] xy = word.Substring(6).Split(',');
            Input.mousePosition = new Vector3(Number(xy[0]), Number(xy[1]), 0);
        }
        else if (equals > 0)
        {
            // Example: "MouseX=0.5" sets axis "Mouse X" to 0.5. The "mouse=" form is checked
            // first, so it never reaches this branch.
            string axis = word.Substring(0, equals).Replace("Mouse", "Mouse ");
            Input.SetAxis(axis, Number(word.Substring(equals + 1)));
        }
        else if (word == "Mouse0") Input.SetMouseButtonDown(0);
        else
        {
            KeyCode key;
            // Enum.TryParse here is case-sensitive, so "w" is reported as an unknown key while "W"
            // works.
            if (!Enum.TryParse(word.TrimStart('+'), out key)) Console.WriteLine("no key " + word);
            else if (word.StartsWith("+")) Input.SetKey(key);
            else Input.SetKeyUp(key);
        }
    }

    static float Number(string s)
    {
        // Invariant culture makes "0.5" parse the same on any locale. Text that is not a number
        // throws.
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    static string PathOf(GameObject go)
    {
        Transform parent = go.transform.parent;
        return parent == null ? go.name : PathOf(parent.gameObject) + "/" + go.name;
    }

    // 在屏幕上：激活，并且不在 hidePoint（提示框靠移走来隐藏）
    static bool Visible(GameObject go)
    {
        Transform parent = go.transform.parent;
        // An object counts as visible only if it and every ancestor are active and none of them
        // stands at hidePoint.
        return go.activeInHierarchy && go.transform.localPosition != GameDefine.hidePoint
            && (parent == null || Visible(parent.gameObject));
    }

    static string MaterialName(MeshRenderer renderer)
    {
        return renderer.material == null ? "none" : renderer.material.name;
    }

    // 第一次只打印屏幕上的文字、数值和材质，不列出每个物体
    static void Snapshot()
    {
        // The first call finds shown empty and prints no per-object lines, only texts, values and
        // materials.
        bool first = shown.Count == 0;
        List<string> lines = new List<string>();
        Dictionary<GameObject, bool> now = new Dictionary<GameObject, bool>();
        foreach (GameObject go in Host.Objects)
        {
            now[go] = Visible(go);
        }
        foreach (KeyValuePair<GameObject, bool> item in now)
        {
            bool before;
            bool known = shown.TryGetValue(item.Key, out before);
            Transform parent = item.Key.transform.parent;
            // When a parent's visibility changed, lines for its children are skipped so that only
            // the parent is reported.
            bool parentChanged = parent != null && (!shown.ContainsKey(parent.gameObject) || shown[parent.gameObject] != now[parent.gameObject]);
            // A line is skipped when the object is unchanged, or when it is new but not visible.
            if (first || parentChanged || (known && before == item.Value) || (!known && !item.Value)) continue;
            lines.Add((!known ? "new " : item.Value ? "shown " : "hidden ") + PathOf(item.Key));
        }
        foreach (GameObject go in shown.Keys)
        {
            // For a removed subtree, only its top object is reported as gone.
            if (!now.ContainsKey(go) && (go.transform.parent == null || now.ContainsKey(go.transform.parent.gameObject)))
                lines.Add("gone " + go.name);
        }
        foreach (GameObject go in now.Keys)
        {
            if (!now[go]) continue;
            UILabel label = go.GetComponent<UILabel>();
            string text;
            // A label is printed when its text changed or when its object has just become visible.
            if (label != null && (!texts.TryGetValue(label, out text) || text != label.text || !shown.ContainsKey(go) || !shown[go]))
                lines.Add("  " + PathOf(go) + ": " + label.text);
            UISlider slider = go.GetComponent<UISlider>();
            float value;
            if (slider != null && (!values.TryGetValue(slider, out value) || value != slider.value))
                lines.Add("  " + PathOf(go) + " = " + slider.value.ToString("0.###", CultureInfo.InvariantCulture));
            HUDText hud = go.GetComponent<HUDText>();
            int count = 0;
            // Only HUD entries added since the last snapshot are printed, starting at the count
            // stored then.
            if (hud != null) huds.TryGetValue(hud, out count);
            for (int i = count; hud != null && i < hud.texts.Count; i++)
                lines.Add("  hud " + PathOf(go) + ": " + hud.texts[i]);
            UISprite sprite = go.GetComponent<UISprite>();
            float alpha;
            // A flash needs a stored alpha, so a sprite seen for the first time never flashes.
            if (sprite != null && alphas.TryGetValue(sprite, out alpha) && sprite.alpha > alpha)
                lines.Add("flash " + PathOf(go));
            MeshRenderer renderer = go.GetComponent<MeshRenderer>();
            string material;
            if (renderer != null && (!materials.TryGetValue(renderer, out material) || material != MaterialName(renderer)))
                lines.Add(PathOf(go) + " material " + MaterialName(renderer));
        }
        Vector3 hero = GameObject.FindGameObjectWithTag("Player").transform.position;
        if (hero != heroPosition) lines.Add("Player at " + hero);
        if (cursor != Cursor.visible) lines.Add(Cursor.visible ? "cursor shown" : "cursor hidden");

        // The baselines are rebuilt from every current object, visible or not.
        shown = now;
        texts.Clear();
        values.Clear();
        huds.Clear();
        alphas.Clear();
        materials.Clear();
        foreach (GameObject go in now.Keys)
        {
            UILabel label = go.GetComponent<UILabel>();
            if (label != null) texts[label] = label.text;
            UISlider slider = go.GetComponent<UISlider>();
            if (slider != null) values[slider] = slider.value;
            HUDText hud = go.GetComponent<HUDText>();
            if (hud != null) huds[hud] = hud.texts.Count;
            UISprite sprite = go.GetComponent<UISprite>();
            if (sprite != null) alphas[sprite] = sprite.alpha;
            MeshRenderer renderer = go.GetComponent<MeshRenderer>();
            if (renderer != null) materials[renderer] = MaterialName(renderer);
        }
        heroPosition = hero;
        cursor = Cursor.visible;
        lines.ForEach(Console.WriteLine);
    }
}
