using UnityEngine;

/// <summary>
/// Ins app product.
/// </summary>
public struct InAppProduct
{
    /// <summary>
    /// Holds only the store item identifier of a product.
    /// </summary>
    public string itemId;
}
