/*
 * Colour sets for bezier trails. Each subclass gives normal and warning start and end colours as
 * hex strings, and the base class parses them into Color. Parsing happens on every property read,
 * and nothing is cached. Every variant here uses one hex for both ends of a pair. Only switching
 * between the normal and warning properties changes the colour.
 */
using UnityEngine;

public abstract class BaseTrailBezierMeta
{
    protected abstract string StartColorHex { get; }
    protected abstract string EndColorHex { get; }

    protected abstract string StartWarningColorHex { get; }
    protected abstract string EndWarningColorHex { get; }

    /// <summary>
    /// A hex string that fails to parse gives whatever ColorUtility leaves in its out value, with
    /// no error raised.
    /// </summary>
    public Color StartColor {
        get {
            return ColorParserUtil.GetParsedColor(StartColorHex);
        }
    }

    public Color EndColor {
        get {
            return ColorParserUtil.GetParsedColor(EndColorHex);
        }
    }
    
    /// <summary>
    /// Warning colours follow the same parsing path as the normal ones; the caller decides which
    /// pair to read.
    /// </summary>
    public Color StartWarningColor {
        get {
            return ColorParserUtil.GetParsedColor(StartWarningColorHex);
        }
    }
    public Color EndWarningColor {
        get {
            return ColorParserUtil.GetParsedColor(EndWarningColorHex);
        }
    }
}

/// <summary>
/// Blue variant: its warning hex is a darker, faded shade of its normal hex, and start and end
/// match within each pair.
/// </summary>
public class BlueTrailBezierMeta : BaseTrailBezierMeta
{
    protected override string StartColorHex {
        get {
            // 薄い青紫
            return "#718dbfff";
        }
    }

    protected override string EndColorHex {
        get {
            // 薄い青紫
            return "#718dbfff";
        }
    }

    protected override string StartWarningColorHex {
        get {
            // 少し青めに色あせた感じ
            return "#5C7AB0FF";
        }
    }
    protected override string EndWarningColorHex {
        get {
            // 少し青めに色あせた感じ
            return "#5C7AB0FF";
        }
    }
}

/// <summary>
/// Yellow variant with the same layout: one hex for the normal state and one for the warning state.
/// </summary>
public class YellowTrailBezierMeta : BaseTrailBezierMeta
{
    protected override string StartColorHex {
        get {
            // 黄
            return "#fece6cff";
        }
    }

    protected override string EndColorHex {
        get {
            // 黄
            return "#fece6cff";
        }
    }

    protected override string StartWarningColorHex {
        get {
            // 少し棕色に色あせた感じ
            return "#EAAF37FF";
        }
    }
    protected override string EndWarningColorHex {
        get {
            // 少し棕色に色あせた感じ
            return "#EAAF37FF";
        }
    }
}

/// <summary>
/// Green variant with the same layout: one hex for the normal state and one for the warning state.
/// </summary>
public class GreenTrailBezierMeta : BaseTrailBezierMeta
{
    protected override string StartColorHex {
        get {
            // 薄い緑
            return "#74c59aff";
        }
    }

    protected override string EndColorHex {
        get {
            // 薄い緑
            return "#74c59aff";
        }
    }

    protected override string StartWarningColorHex {
        get {
            // 少し青緑に色あせた感じ
            return "#549F77FF";
        }
    }
    protected override string EndWarningColorHex {
        get {
            // 少し青緑に色あせた感じ
            return "#549F77FF";
        }
    }
}

/// <summary>
/// Red variant with the same layout: one hex for the normal state and one for the warning state.
/// </summary>
public class RedTrailBezierMeta : BaseTrailBezierMeta
{
    protected override string StartColorHex {
        get {
            // 薄い赤
            return "#e94e60ff";
        }
    }

    protected override string EndColorHex {
        get {
            // 薄い赤
            return "#e94e60ff";
        }
    }

    protected override string StartWarningColorHex {
        get {
            // 少しピンクに色あせた感じ
            return "#C43747FF";
        }
    }
    protected override string EndWarningColorHex {
        get {
            // 少しピンクに色あせた感じ
            return "#C43747FF";
        }
    }
}
