/// <summary>
/// Sets of named modes, each with explicit values so that casts to int stay fixed. The destination
/// values act as bit flags, so BackgroundAndForeground equals Background OR Foreground (0x1 | 0x2 =
/// 0x3).
/// </summary>
public enum BokehDestination { Background = 0x1, Foreground = 0x2, BackgroundAndForeground = 0x3}
/// <summary>
/// Resolution values start at 2, and none is set to 0 or 1.
/// </summary>
public enum DofResolution { High = 2, Medium = 3, Low = 4 }
/// <summary>
/// Blurriness values double from each step to the next: 1, 2, 4.
/// </summary>
public enum DofBlurriness { Low = 1, High = 2, VeryHigh = 4 }
public enum Dof34QualitySetting { OnlyBackground = 1 , BackgroundAndForeground = 2 }

public enum ColorCorrectionMode { Simple = 0, Advanced = 1 }
/// <summary>
/// Three edge modes read depth and normals, two read depth alone, and one reads luminance.
/// </summary>
public enum EdgeDetectMode { TriangleDepthNormals = 0, RobertsCrossDepthNormals = 1, SobelDepth = 2, SobelDepthThin = 3, TriangleLuminance = 4 }
public enum LensflareStyle34 { Ghosting = 0, Anamorphic = 1, Combined = 2 }
public enum TweakMode34 { Basic = 0, Complex = 1 }
public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
public enum SunShaftsResolution { Low = 0, Normal = 1, High = 2 }
public enum ShaftsScreenBlendMode { Screen = 0, Add = 1 }
