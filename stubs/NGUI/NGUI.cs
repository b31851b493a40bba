// Stand-in for the NGUI user-interface library (2.x) that the game's panels use: labels, sprites,
// buttons, sliders and inputs are plain state, with nothing drawn; a click from the host reaches
// UIEventListener.onClick, and a slider drag sends the slider's change notice.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
    public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
}

public class UIWidget : MonoBehaviour
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    public Color color = Color.white;
    public Material material = new Material();
    public Pivot pivot = Pivot.Center;

    public void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
    public string text = "";
    public int lineWidth;
}

public class UISprite : UIWidget
{
    public UIAtlas atlas;
    public string spriteName = "";

    public UIAtlas.Sprite sprite
    {
        get { return atlas != null ? atlas.GetSprite(spriteName) : null; }
        set { spriteName = value != null ? value.name : ""; }
    }
}

public class UITexture : UIWidget { }

public class UIAtlas : MonoBehaviour
{
    [System.Serializable]
    public class Sprite
    {
        public string name;
    }

    public List<Sprite> spriteList = new List<Sprite>();

    public Sprite GetSprite(string name)
    {
        return spriteList.Find(s => s.name == name);
    }
}

public class UIPanel : MonoBehaviour { }

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    public static UIEventListener Get(GameObject go)
    {
        var listener = go.GetComponent<UIEventListener>();
        return listener ?? go.AddComponent<UIEventListener>();
    }
}

public class UIImageButton : MonoBehaviour
{
    public UISprite target;
    public string normalSprite;
    public string hoverSprite;
    public string pressedSprite;
}

public class UIButtonSound : MonoBehaviour
{
    public float volume = 1f;
}

public class UIInput : MonoBehaviour
{
    public string text = "";
    public int maxChars;
}

public class UISlider : MonoBehaviour
{
    public float sliderValue = 1f;
    /// <summary>The object told of a drag, and the method it is told by (the inspector's settings).</summary>
    public GameObject eventReceiver;
    public string functionName = "OnSliderChange";

    /// <summary>The player drags the slider to a value (the host's input).</summary>
    public void Drag(float value)
    {
        sliderValue = value;
        if (eventReceiver != null && !string.IsNullOrEmpty(functionName)) eventReceiver.SendMessage(functionName, sliderValue);
    }
}

public class UIScrollBar : MonoBehaviour
{
    public float scrollValue;
}

public class UIDraggablePanel : MonoBehaviour
{
    public UIScrollBar verticalScrollBar;
}
