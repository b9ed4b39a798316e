/*
 * Water quality levels: the higher the quality, the larger the value.
 */
using UnityEngine;

public enum WaterQuality {
    High = 2,
    Medium = 1,
    Low = 0
}
