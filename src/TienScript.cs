/*
 * Sets the sprite shown by the assigned renderer to the given one.
 */
using UnityEngine;

public class TienScript : MonoBehaviour
{
    public SpriteRenderer render;

    public void SetGiaTri(Sprite sprite)
    {
        render.sprite = sprite;
    }
}
