using System;

/// <summary>
/// Rigidbody axis.
/// </summary>
[Serializable]
public enum ConstraintAxis
  {
    /// <summary>
    /// 0, 1, 2 follow Vector3's index order x, y, z.
    /// </summary>
    X = 0,
    Y = 1,
    Z = 2
  }
