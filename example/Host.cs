/*
 * Drives the game from text commands. Start resets Engine, points the data and streaming-assets
 * paths at folders on disk, and registers the Start scene: a tagged GameController with three
 * scripts and a GameLoad object. It also registers GameScene and the prefabs from Scenes, then
 * opens Start. Execute turns each command into frames of game time, a tap on a named object, a
 * dump of the visible UI, or an int saved in PlayerPrefs.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Does the engine's and the editor's part for the game: registers the scenes and prefabs (built in
/// code with the objects, components and Inspector values that the scripts look up), opens the
/// start scene and carries out the commands.
/// </summary>
public static class Host
{
    public static void Start(string dataFolder, string timeUrl)
    {
        // Invariant culture on this thread and on new threads keeps number text the same on every
        // machine, so 1.5 never becomes 1,5.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Clearing scenes, prefabs, objects and errors left by an earlier Start lets Start run
        // again in the same process.
        Engine.Reset();
        Directory.CreateDirectory(dataFolder);
        Application.persistentDataPath = dataFolder;
        Application.streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        Engine.RegisterScene("Start", () =>
        {
            GameObject controller = new GameObject("GameController", typeof(GameControllerScript), typeof(AccomplishTaskScript), typeof(GetWebTimeScript)) { tag = "GameController" };
            // With no time URL given, the script keeps its own url1 value.
            if (timeUrl != null)
                controller.GetComponent<GetWebTimeScript>().url1 = timeUrl;
            new GameObject("GameLoad", typeof(GameLoadScript));
        });
        Engine.RegisterScene("GameScene", Scenes.GameScene);
        Scenes.RegisterPrefabs();
        Engine.LoadScene("Start");
    }

    /// <summary>Carries out one command: wait S, click PATH, show, pref KEY N.</summary>
    public static void Execute(string line, TextWriter output)
    {
        // The line is split at most once, so a click path that holds spaces stays whole in
        // argument.
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "wait":
                // One second gives Round(1 / (1/60)) = 60 frames in Engine.Run.
                Engine.Run(float.Parse(argument, CultureInfo.InvariantCulture));
                break;
            case "click":
                output.WriteLine(Click(argument) ? "clicked " + argument : "nothing to click at " + argument);
                break;
            case "show":
                foreach (GameObject root in Engine.Roots)
                    Show(root.transform, root.name, output);
                break;
            case "pref":
                string[] pref = argument.Split(' ');
                PlayerPrefs.SetInt(pref[0], int.Parse(pref[1]));
                break;
            default:
                output.WriteLine("commands: wait S, click PATH, show, pref KEY N");
                break;
        }
    }

    /// <summary>A tap: the object's Button when active and enabled, or its click handler.</summary>
    public static bool Click(string path)
    {
        GameObject target = GameObject.Find(path);
        if (target == null)
            return false;
        Button button = target.GetComponent<Button>();
        IPointerClickHandler handler = target.GetComponent<IPointerClickHandler>();
        // A Button that exists but is disabled blocks the tap even when a click handler is
        // present. An exception from the handler is logged by Engine.Guard, and the tap still
        // counts as clicked.
        if (button != null && button.enabled)
            Engine.Guard(button.onClick.Invoke);
        else if (button == null && handler != null)
            Engine.Guard(() => handler.OnPointerClick(new PointerEventData()));
        else
            return false;
        return true;
    }

    static void Show(Transform t, string path, TextWriter output)
    {
        // An inactive object hides its whole subtree, so none of its children are listed.
        if (!t.gameObject.activeSelf)
            return;
        Text text = t.GetComponent<Text>();
        if (text != null && text.enabled)
            output.WriteLine(path + ": " + text.text);
        Image image = t.GetComponent<Image>();
        if (image != null && image.enabled)
            output.WriteLine(path + " [" + image.sprite?.name + "]" + (image.fillAmount < 1 ? " fill " + image.fillAmount.ToString("0.00") : ""));
        for (int i = 0; i < t.childCount; i++)
            Show(t.GetChild(i), path + "/" + t.GetChild(i).name, output);
    }
}
