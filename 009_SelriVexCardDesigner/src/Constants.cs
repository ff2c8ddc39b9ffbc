namespace SelriVex.CardDesigner
{
    /// <summary>
    /// WIDTH and HEIGHT are a pair that together set the printed card's size.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Holds designer diminsions when being printed
        /// </summary>
        public const int WIDTH = 288;
        public const int HEIGHT = 190;
    }
}
