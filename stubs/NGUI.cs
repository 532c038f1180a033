// Stand-in for NGUI, the game's UI kit: the called members only. Widgets keep what they would draw, so the host can
// print it; Localization reads the game's own src/Resources/Localization.csv (KEY,English).
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
    public Color color;
}

public class UISprite : MonoBehaviour
{
    public string spriteName;
    public Color color;
    public float fillAmount = 1f;
}

public class UI2DSprite : MonoBehaviour
{
    public Sprite sprite2D;
    public Color color;
    public int width, height;

    public void SetDimensions(int w, int h) { width = w; height = h; }
}

public class UIScrollView : MonoBehaviour
{
    public void ResetPosition() => transform.localPosition = Vector3.zero;
}

// Lays its children out in one row.
public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;

    public void Reposition()
    {
        for (int i = 0; i < transform.children.Count; i++)
            transform.children[i].localPosition = new Vector3(i * cellWidth, 0f, 0f);
    }
}

// A click reaches the widget as the OnClick message.
public class UIEventTrigger : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    void OnClick() => EventDelegate.Execute(onClick);
}

public class TweenScale : MonoBehaviour
{
    public void ResetToBeginning() => transform.localScale = Vector3.zero;
    public void PlayForward() => transform.localScale = Vector3.one;
}

public class TweenAlpha : MonoBehaviour { }

public class EventDelegate
{
    public delegate void Callback();
    readonly Callback callback;

    public EventDelegate(Callback call) { callback = call; }

    // Replaces the list's handlers with this one.
    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        list.Clear();
        var d = new EventDelegate(callback);
        list.Add(d);
        return d;
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list != null) foreach (var d in list.ToArray()) d.callback();
    }
}

public static class Localization
{
    static Dictionary<string, string> words;

    public static string Get(string key)
    {
        if (words == null)
        {
            words = new Dictionary<string, string>();
            using var reader = new StreamReader(typeof(Localization).Assembly.GetManifestResourceStream("Localization.csv"));
            for (string line; (line = reader.ReadLine()) != null;)
            {
                var cells = line.Split(',', 2);
                if (cells.Length == 2) words[cells[0]] = cells[1].Trim('"');
            }
        }
        return words.TryGetValue(key, out var value) ? value : key;
    }
}
