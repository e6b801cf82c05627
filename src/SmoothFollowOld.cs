using UnityStandardAssets.Utility;

/// <summary>
/// The car camera's follow: it keeps its distance behind the target, facing it, as SmoothFollow does.
/// </summary>
public class SmoothFollowOld : SmoothFollow
{
}
