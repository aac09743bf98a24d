/// <summary>
/// Carries the matching circle and trail color sets chosen for one circle.
/// </summary>
public class MetaHolder
{
    public BaseCircleMeta CircleMeta { get; set; }
    public BaseTrailBezierMeta TrailBezierMeta { get; set; }
}
