// The start: registers the scenes and prefabs, loads the scene named on the command line (Home by
// default) and runs the commands typed on standard input, one a line, until its end (README).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    public static int Main(string[] args)
    {
        // Scenes must be registered before Engine.Start, because loading looks the name up among
        // them. An unknown name, for example a mistyped argument, throws the ArgumentException
        // caught below, and the program exits with code 1.
        Scenes.Register();
        try {
            Engine.Start(args.Length > 0 ? args[0] : "Home");
        } catch (ArgumentException e) {
            Console.WriteLine(e.Message);
            return 1;
        }
        string line;
        // ReadLine gives null at the end of input, which ends the loop. Each line runs as soon as
        // it is read, and game time moves only through "wait" commands.
        while ((line = Console.ReadLine()) != null) {
            Run(line);
        }
        return 0;
    }

    public static void Run(string line)
    {
        // A null separator array splits on any whitespace. With RemoveEmptyEntries, a blank line
        // gives no words, so FirstOrDefault is null and the null case below does nothing.
        var words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        try {
            switch (words.FirstOrDefault()) {
                case null:
                    break;
                case "wait":
                    // Invariant culture makes "0.5" read the same whatever the system locale is.
                    // Engine.Run turns the seconds into a whole number of frames.
                    Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "show":
                    Show();
                    break;
                case "down":
                    Touch<IPointerDownHandler>(words, (h, e) => h.OnPointerDown(e));
                    break;
                case "up":
                    Touch<IPointerUpHandler>(words, (h, e) => h.OnPointerUp(e));
                    break;
                case "exit":
                    Touch<IPointerExitHandler>(words, (h, e) => h.OnPointerExit(e));
                    break;
                case "click":
                    Touch<IPointerClickHandler>(words, (h, e) => h.OnPointerClick(e));
                    break;
                case "begindrag":
                    Touch<IBeginDragHandler>(words, (h, e) => h.OnBeginDrag(e));
                    break;
                case "drag":
                    Touch<IDragHandler>(words, (h, e) => h.OnDrag(e));
                    break;
                case "enddrag":
                    Touch<IEndDragHandler>(words, (h, e) => h.OnEndDrag(e));
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
        } catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
            Console.WriteLine("cannot read: " + line);
        }
    }

    /// <summary>
    /// NAME[#N] [X Y]: the event on the N-th active object of that name, at X Y screen pixels.
    /// </summary>
    static void Touch<T>(string[] words, Action<T, PointerEventData> send) where T : IEventSystemHandler
    {
        var target = words[1].Split('#');
        // "Cell#2" splits into "Cell" and "2" and picks the third live object named Cell. A bare
        // name picks the first. ElementAtOrDefault gives null when there are fewer matches, and
        // that is reported below. Only active objects in the hierarchy can be found.
        var go = Engine.Live().Where(g => g.name == target[0]).ElementAtOrDefault(target.Length > 1 ? int.Parse(target[1]) : 0);
        if (go == null) {
            Console.WriteLine("no object: " + words[1]);
            return;
        }
        // The position is read only when both X and Y are present. With X alone, or with neither,
        // the event is at the screen origin.
        var position = words.Length > 3 ? new Vector2(float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture)) : Vector2.zero;
        // The callback receives the event as its base type, so it is cast back to the
        // PointerEventData made on this line before the caller's handler call runs.
        ExecuteEvents.Execute<T>(go, new PointerEventData { position = position }, (h, e) => send(h, (PointerEventData)e));
    }

    /// <summary>
    /// The screen: each active object under its parent, its world position and what its components show.
    /// </summary>
    public static void Show()
    {
        foreach (var go in Engine.Live()) {
            var depth = 0;
            // Depth counts the ancestors. A root prints with no indent, and a grandchild prints
            // with four spaces.
            for (var t = go.transform.parent; t != null; t = t.parent) {
                depth++;
            }
            // Describe gives null for components with nothing worth showing. Those are dropped,
            // and each remaining text is appended after "; ".
            var shown = go.GetComponents<Component>().Select(Describe).Where(s => s != null);
            Console.WriteLine(new string(' ', depth * 2) + go.name + " " + go.transform.position + string.Concat(shown.Select(s => "; " + s)));
        }
    }

    static string Describe(Component component)
    {
        switch (component) {
            // The first matching case wins, so the order matters. A RectTransform is shown only
            // when its size or anchored position is not zero, so UI objects left at their defaults
            // add nothing.
            case RectTransform rect when rect.sizeDelta != Vector2.zero || rect.anchoredPosition != Vector2.zero:
                return string.Format("rect {0} at {1}", rect.sizeDelta, rect.anchoredPosition);
            case Text text:
                return string.Format("text \"{0}\" {1}{2}", text.text, text.color, text.enabled ? "" : " off");
            case Image image:
                return string.Format("image {0} {1} alpha {2}", image.sprite == null ? "none" : image.sprite.name, image.color, image.alpha);
            case SpriteRenderer sprite:
                return string.Format("sprite {0} {1}", sprite.color, sprite.enabled ? "on" : "off");
            case LineRenderer line:
                return string.Format("line {0} points {1}", line.positionCount, line.startColor);
            case Canvas canvas:
                return string.Format("canvas {0} order {1}", canvas.enabled ? "on" : "off", canvas.sortingOrder);
            case Button button:
                return button.interactable ? "button" : "button not interactable";
            case Rigidbody2D body:
                return body.isKinematic ? "kinematic" : "velocity " + body.velocity;
            case HorizontalLayoutGroup row:
                return string.Format("padding {0} {1}", row.padding.left, row.padding.right);
            case GridLayoutGroup grid:
                return string.Format("grid cell {0} spacing {1} padding {2} {3}", grid.cellSize, grid.spacing, grid.padding.left, grid.padding.right);
            // This case sits after the specific ones. It therefore reports "off" only for
            // behaviours not matched above, while a disabled Text still says " off" through its
            // own case. Enabled behaviours that are not listed show nothing.
            case Behaviour behaviour when !behaviour.enabled:
                return behaviour.GetType().Name + " off";
            default:
                return null;
        }
    }
}
