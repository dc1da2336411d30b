namespace Puralax.TileColour
{
    /// <summary>
    /// Blank comes first, so index 0 of a sprite set indexed by colour is the white sprite.
    /// </summary>
    public enum TileColour
    {
        Blank,
        Red,
        Green,
        Blue,
        Yellow,
        Pink,
        Block,
        DirectionIndi,
    }
}
