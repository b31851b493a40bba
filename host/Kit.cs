using System.IO;
using UnityEngine;

/// <summary>
/// What the host needs to build a scene: objects by path, the NGUI widgets the scripts look up, and
/// prefab templates. Missing art is a placeholder: a sprite name, an empty texture.
/// </summary>
public static class Kit
{
    /// <summary>The object at PATH (names from a root object), made where it does not exist yet.</summary>
    public static GameObject Obj(string path)
    {
        Transform t = null;
        foreach (string name in path.Split('/'))
        {
            Transform next = null;
            if (t == null)
            {
                foreach (var root in Runtime.Roots) if (root.name == name) { next = root.transform; break; }
            }
            else
            {
                next = t.FindChild(name);
            }
            if (next == null)
            {
                next = new GameObject(name).transform;
                if (t != null) next.parent = t;
            }
            t = next;
        }
        return t.gameObject;
    }

    public static T Add<T>(string path) where T : Component
    {
        return Obj(path).AddComponent<T>();
    }

    public static UILabel Label(string path, string text = "")
    {
        var label = Add<UILabel>(path);
        label.text = text;
        return label;
    }

    public static UISprite Sprite(string path, string spriteName)
    {
        var sprite = Add<UISprite>(path);
        sprite.spriteName = spriteName;
        return sprite;
    }

    /// <summary>An NGUI image button: a collider, the button and its "Background" sprite.</summary>
    public static GameObject Button(string path, string spriteName = null)
    {
        GameObject go = Obj(path);
        go.AddComponent<Collider>();
        go.AddComponent<UIButtonSound>();
        var button = go.AddComponent<UIImageButton>();
        button.target = Sprite(path + "/Background", spriteName ?? go.name);
        button.normalSprite = button.hoverSprite = button.pressedSprite = button.target.spriteName;
        return go;
    }

    public static void Hide(string path)
    {
        Obj(path).SetActive(false);
    }

    /// <summary>A prefab template: kept under an inactive root, so only its copies take part.</summary>
    public static GameObject Prefab(string name)
    {
        Obj("Prefabs").SetActive(false);
        return Obj("Prefabs/" + name);
    }

    /// <summary>Project data that ships with the game (src/), as the engine's text asset.</summary>
    public static TextAsset Text(string resource)
    {
        using (var reader = new StreamReader(typeof(Kit).Assembly.GetManifestResourceStream(resource)))
        {
            return new TextAsset { name = resource, text = reader.ReadToEnd() };
        }
    }
}
