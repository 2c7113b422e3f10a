using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Axes the on-screen joystick may move on.
/// </summary>
public enum AxisOptions
{
    Both,
    Horizontal,
    Vertical
}

/// <summary>
/// Ways the on-screen joystick can be placed on screen.
/// </summary>
public enum JoystickType
{
    Fixed,
    Floating,
    Dynamic
}

/// <summary>
/// On-screen joystick: a press or drag on it turns the pointer's offset from the background's
/// centre, over the background's radius, into Horizontal and Vertical; release sets them to zero.
/// </summary>
public class Joystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public float Horizontal { get { return input.x; } }
    public float Vertical { get { return input.y; } }

    [SerializeField] private AxisOptions axisOptions = AxisOptions.Both;
    [SerializeField] protected RectTransform background = null;
    [SerializeField] private RectTransform handle = null;
    private Vector2 input = Vector2.zero;

    protected virtual void Start()
    {
        handle.anchoredPosition = Vector2.zero;
    }

    public virtual void OnPointerDown(PointerEventData eventData)
    {
        OnDrag(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        Vector2 radius = background.sizeDelta / 2;
        Vector2 offset = ScreenPointToAnchoredPosition(eventData.position) - background.anchoredPosition;
        input = new Vector2(offset.x / radius.x, offset.y / radius.y);
        // The axis that AxisOptions leaves out gives no input.
        if (axisOptions == AxisOptions.Horizontal)
        {
            input.y = 0;
        }
        else if (axisOptions == AxisOptions.Vertical)
        {
            input.x = 0;
        }
        HandleInput(input.magnitude, input.normalized, radius, null);
        handle.anchoredPosition = input * radius;
    }

    /// <summary>
    /// Clamps the input to the unit circle; subclasses may first move the background.
    /// </summary>
    protected virtual void HandleInput(float magnitude, Vector2 normalised, Vector2 radius, Camera cam)
    {
        if (magnitude > 1)
        {
            input = normalised;
        }
    }

    public virtual void OnPointerUp(PointerEventData eventData)
    {
        input = Vector2.zero;
        handle.anchoredPosition = Vector2.zero;
    }

    /// <summary>
    /// The joystick sits on a screen-space overlay canvas, where positions are screen pixels, so
    /// a screen point's anchored position is its offset from the joystick.
    /// </summary>
    protected Vector2 ScreenPointToAnchoredPosition(Vector2 screenPoint)
    {
        return screenPoint - (Vector2)transform.position;
    }
}
