/*
 * Moves the object once, at Start, to the midpoint of the main camera's screen edge chosen in the
 * inspector by direction. It converts that viewport point to world space and then sets z to 0.
 */
using UnityEngine;

public class AdjustWall : MonoBehaviour
{
    public enum Direction
    {
        Top,
        Left,
        Bottom,
        Right,
    }

    // Use this for initialization
    void Start()
    {
        var vector = GetViewPort();
        var result = Camera.main.ViewportToWorldPoint(vector);
        result.z = 0;
        transform.position = result;
    }

    private Vector3 GetViewPort()
    {
        // Viewport coordinates run from 0 to 1 starting at the bottom-left, so Top maps to (0.5,
        // 1), the top-center.
        switch (direction)
        {
            case Direction.Top:
                return new Vector3(0.5f, 1.0f, 0);
            case Direction.Left:
                return new Vector3(0f, 0.5f, 0);
            case Direction.Bottom:
                return new Vector3(0.5f, 0f, 0);
            case Direction.Right:
                return new Vector3(1.0f, 0.5f, 0);
            default:
                return Vector3.zero;
        }
    }
    
    [SerializeField]
    private Direction direction;
}
