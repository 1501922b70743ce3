using UnityEngine;

/// <summary>
/// Fixed game values.
/// </summary>
public class ConstData
{
    // Bottom centre of the play field, where each new hero appears.
    public static readonly Vector3 HeroOriginPosition = new Vector3(0, -3.5f, 0);
}
