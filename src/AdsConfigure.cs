/*
 * Groups the adapters for one ad type with their show interval, selection mode and rotation state,
 * and sorts them by weight.
 */
using System.Collections.Generic;
using UnityEngine;
using SubjectNerd.Utilities;

[System.Serializable]
public class AdsConfigure {
    [SerializeField]
    public string AdsBundleName;
    [SerializeField]
    public AdsType AdType;

    [SerializeField]
    public float ShowInterval;

    [SerializeField]
    public AdsShowType ShowType;

    [SerializeField]
    [Reorderable]
    public List<AdsBase> ListAds;

    [HideInInspector]
    public int LastShowIndex = 0;
    [HideInInspector]
    public float CurShowInterval = 0;

    [SerializeField]
    private int CompareWeight(AdsBase a, AdsBase b)
    {
        return a.Weight.CompareTo(b.Weight);
    }

    /// <summary>
    /// Ascending order puts the lowest weight first, so weights 5, 1, 3 become 1, 3, 5, and the
    /// search start is reset to that first entry.
    /// </summary>
    public void SortByWeight()
    {
        ListAds.Sort(CompareWeight);
        LastShowIndex = 0;
    }
}
