using UnityEngine;

/// <summary>
/// Something the player can touch. touchController calls it with positions in screen coordinates.
/// </summary>
public interface ITouchable
{
	bool MustFocus { get; set; }

	bool TouchBegan(Vector2 touchPosition);
	bool TouchMoved(Vector2 touchPosition, bool isInBounds);
	bool TouchEnded(Vector2 touchPosition);
}
