/// <summary>
/// Nine fixed screen anchors for the radar plus a custom position.
/// </summary>
public enum radarLocationValues {
    topLeft,
    topCenter,
    topRight,
    middleLeft,
    middleCenter,
    middleRight,
    bottomLeft,
    bottomCenter,
    bottomRight,
    custom
};
