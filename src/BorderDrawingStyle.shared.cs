namespace BelsaNor
{
    /// <summary>
    /// Sets where a border is drawn compared with the view's bounds: inside them or centered on
    /// them.
    /// </summary>
    public enum BorderDrawingStyle
    {
        /// <summary>
        /// The border will be drawn inset within the bounds of the current view.
        /// </summary>
        Inside,

        /// <summary>
        /// The border will be drawn outset centered on the bounds of the current view.
        /// </summary>
        Outside
    }
}
