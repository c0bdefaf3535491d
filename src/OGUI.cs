using UnityEngine;

/// <summary>
/// Outlined text for the menu's results.
/// </summary>
public static class OGUI {
    /// <summary>
    /// Draws the text in the outline colour at the eight one-pixel offsets around the rect, then in
    /// the style's own colour on top. The style's colour is put back before that last draw.
    /// </summary>
    public static void DrawOutline(Rect rect, string text, GUIStyle style, Color outlineColor) {
        var color = style.normal.textColor;
        style.normal.textColor = outlineColor;
        for (int dx = -1; dx <= 1; dx++) {
            for (int dy = -1; dy <= 1; dy++) {
                if (dx != 0 || dy != 0) {
                    GUI.Label(new Rect(rect.x + dx, rect.y + dy, rect.width, rect.height), text, style);
                }
            }
        }
        style.normal.textColor = color;
        GUI.Label(rect, text, style);
    }
}
