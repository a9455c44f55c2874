// Stand-in for Unity's UI (UnityEngine.UI) and the UnityEvent behind Button.onClick (UnityEngine.Events).
using System;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction calls;
        public void AddListener(UnityAction call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1);
        public int fillOrigin;
        float fill = 1;

        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
        public override string ToString() => $"{base.ToString()} {sprite?.name} {color} fill {fillAmount:0.##}";
    }

    public class RawImage : Behaviour
    {
        public Texture texture;
        public Material material = new Material();
        public RectTransform rectTransform => (RectTransform)transform;
        public override string ToString() => base.ToString() + " " + texture;
    }

    public class CanvasScaler : Behaviour
    {
        public Vector2 referenceResolution;
        public override string ToString() => base.ToString() + " " + referenceResolution;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public readonly Events.UnityEvent onClick = new Events.UnityEvent();
        public override string ToString() => base.ToString() + (interactable ? "" : " locked");
    }

    /// <summary>
    /// Only stores cellSize and spacing; unlike Unity's GridLayoutGroup, it never positions the
    /// children.
    /// </summary>
    public class GridLayoutGroup : Behaviour
    {
        public Vector2 cellSize, spacing;
    }
}
