using UnityEngine;

/// <summary>
/// Shows the player's health by the bar's width.
/// </summary>
public class healthBar : MonoBehaviour
{
    /// <summary>
    /// Health as a fraction from 0 to 1 becomes the x of the bar's scale.
    /// </summary>
    public void SetSize(float sizeNormalized)
    {
        transform.localScale = new Vector3(sizeNormalized, 1f, 1f);
    }
}
