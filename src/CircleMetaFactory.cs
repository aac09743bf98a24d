/*
 * Defines the four circle color sets. Each one gives its color as a hex string, which the base
 * class turns into a Unity Color through ColorParserUtil.
 */
using UnityEngine;

public abstract class BaseCircleMeta
{
    public abstract string ColorHex { get; }

    /// <summary>
    /// The hex string is parsed again on every read; the result is not cached.
    /// </summary>
    public Color color { get { return ColorParserUtil.GetParsedColor(ColorHex); } }
}

public class BlueCircleMeta : BaseCircleMeta
{
    public override string ColorHex
    {
        get { return "#718dbfff"; }
    }
}

public class YellowCircleMeta : BaseCircleMeta
{
    public override string ColorHex
    {
        get { return "#fece6cff"; }
    }
}

public class GreenCircleMeta : BaseCircleMeta
{
    public override string ColorHex
    {
        get { return "#74c59aff"; }
    }
}

public class RedCircleMeta : BaseCircleMeta
{
    public override string ColorHex
    {
        get { return "#e94e60ff"; }
    }
}
